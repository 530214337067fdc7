// Stand-in for Unity's UnityEngine.Sprite.

namespace UnityEngine
{
    public sealed class Sprite : UnityEngine.Object
    {
        // In world units, around the pivot: a 200x100 rect at 100 pixels per unit spans 2x1; the
        // depth is 0.2 as in Unity.
        public Bounds bounds { get; private set; }
        public Rect rect { get; private set; }
        public Texture2D texture { get; private set; }
        // In pixels from the rect's bottom left corner.
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        // pivot is relative to the rect (0..1 each way), as Unity takes it.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite sprite = new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit };
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0.2f);
            Vector3 center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f);
            sprite.bounds = new Bounds(center, size);
            return sprite;
        }

        // The asset bundles' ".png" loader: a sprite of the whole PNG (its texture read by LoadPng),
        // pivot in the middle, 100 pixels per unit, as Unity imports a sprite by default.
        internal static Object LoadPng(string name, byte[] data, AssetBundle bundle)
        {
            Texture2D texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            texture.LoadPng(data);
            texture.name = name;
            return Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
        }
    }
}
