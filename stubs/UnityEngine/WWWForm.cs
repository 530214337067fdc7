// Stands in for UnityEngine.WWWForm: fields sent form-urlencoded by WWW(url, form).
using System.Net;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly StringBuilder fields = new StringBuilder();

        public WWWForm()
        {
        }

        public void AddField(string fieldName, string value)
        {
            if (fields.Length > 0)
            {
                fields.Append('&');
            }
            fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        /// <summary>The body: name=value pairs joined by '&amp;', UTF-8, URL-encoded.</summary>
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(fields.ToString()); }
        }
    }
}
