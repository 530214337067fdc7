// Stand-in for Unity's UnityEngine.Cubemap.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Cubemap : UnityEngine.Texture
    {
        // Uploads the faces to the GPU in Unity; nothing is drawn here.
        public void Apply()
        {
        }
    }
}
