// Stand-in for Unity's UnityEngine.Camera.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Camera : UnityEngine.Behaviour
    {
        public DepthTextureMode depthTextureMode { get; set; }
        public Rect rect { get; set; }
        public RenderTexture targetTexture { get; set; }
        public float farClipPlane { get; set; }
        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public static Camera current { get; set; }
        public static Camera main { get; set; }
        public Ray ViewportPointToRay(Vector3 position) { throw new System.NotImplementedException(); }
        public Vector3 WorldToViewportPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public bool RenderToCubemap(Cubemap cubemap) { throw new System.NotImplementedException(); }
    }
}
