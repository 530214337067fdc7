using System.Collections.Generic;
using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// Held by an atlas prefab: the atlas's sprites.
    /// </summary>
    public class SpriteAsset : MonoBehaviour
    {
        public List<Sprite> sprites = new List<Sprite>();
    }
}
