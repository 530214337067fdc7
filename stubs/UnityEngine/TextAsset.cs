// Stands in for UnityEngine.TextAsset: the raw bytes of a .txt or .bytes file and their UTF-8 text.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }

        public string text
        {
            get { return Decode(bytes); }
        }

        public override string ToString()
        {
            return text;
        }

        /// <summary>UTF-8 text without a leading byte order mark, as Unity reads text.</summary>
        internal static string Decode(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        }
    }
}
