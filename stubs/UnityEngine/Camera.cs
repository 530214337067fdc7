// Stand-in for Unity's UnityEngine.Camera: a view from its transform (looking along its forward, up its
// up) with Unity's perspective or orthographic projection for rays and viewport points. After LateUpdate
// each frame RenderFrame "renders" every enabled camera: nothing is drawn, but the scripts on every
// enabled renderer get OnWillRenderObject with Camera.current set, as Unity sends to the visible ones,
// and then the scripts on the camera's object get OnRenderImage(source, destination), as image effects.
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
        float m_Aspect;
        bool m_AspectSet;

        public DepthTextureMode depthTextureMode { get; set; }
        // The part of the screen (or target texture) drawn to, in viewport units.
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public float farClipPlane { get; set; } = 1000f;
        // Vertical, in degrees.
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        // Half the view's height in world units when orthographic.
        public float orthographicSize { get; set; } = 5f;
        // Cameras render in order of depth, lowest first.
        public float depth { get; set; }
        // Set while a camera renders (null otherwise).
        public static Camera current { get; private set; }
        // The first enabled camera tagged MainCamera (null when there is none).
        public static Camera main
        {
            get { return Array.Find(allCameras, camera => camera.gameObject.tag == "MainCamera"); }
        }

        // Width over height of the camera's part of the screen (or target texture), unless set (until
        // ResetAspect).
        public float aspect
        {
            get
            {
                if (m_AspectSet)
                {
                    return m_Aspect;
                }
                float width = (targetTexture != null ? targetTexture.width : Screen.width) * rect.width;
                float height = (targetTexture != null ? targetTexture.height : Screen.height) * rect.height;
                return height > 0f ? width / height : 1f;
            }
            set
            {
                m_Aspect = value;
                m_AspectSet = true;
            }
        }

        public void ResetAspect()
        {
            m_AspectSet = false;
        }

        // The ray from the near plane's point at the viewport position (z is ignored) away from the camera.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector2 half = HalfSize(nearClipPlane);
            Vector3 local = new Vector3((2f * position.x - 1f) * half.x, (2f * position.y - 1f) * half.y,
                nearClipPlane);
            Quaternion rotation = transform.rotation;
            Vector3 origin = transform.position + rotation * local;
            return new Ray(origin, rotation * (orthographic ? Vector3.forward : local));
        }

        // x, y in viewport units (0..1 across the camera's rect); z the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfSize(local.z);
            return new Vector3(local.x / half.x * 0.5f + 0.5f, local.y / half.y * 0.5f + 0.5f, local.z);
        }

        // Renders into the six faces in Unity; nothing is drawn here.
        public bool RenderToCubemap(Cubemap cubemap)
        {
            return true;
        }

        // Enabled cameras on active objects, lowest depth first.
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> cameras = new List<Camera>();
                foreach (GameObject go in PlayerLoop.s_Objects)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.isActiveAndEnabled)
                    {
                        cameras.Add(camera);
                    }
                }
                cameras.Sort((a, b) => a.depth.CompareTo(b.depth));
                return cameras.ToArray();
            }
        }

        // Half the width and height of the view at this distance in front of the camera.
        Vector2 HalfSize(float distance)
        {
            float halfHeight = orthographic ? orthographicSize
                : distance * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
            return new Vector2(halfHeight * aspect, halfHeight);
        }

        // Unity's rendering of a frame, where it reaches scripts: nothing is culled (every enabled
        // renderer counts as seen) and nothing is drawn.
        internal static void RenderFrame()
        {
            Graphics.BeginFrame();
            foreach (Camera camera in allCameras)
            {
                current = camera;
                foreach (GameObject go in PlayerLoop.s_Objects.ToArray())
                {
                    Renderer renderer = go.GetComponent<Renderer>();
                    if (renderer == null || !renderer.enabled || !go.activeInHierarchy)
                    {
                        continue;
                    }
                    foreach (Component component in go.m_Components.ToArray())
                    {
                        if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed && behaviour.m_Live)
                        {
                            MessageDispatch.Send(behaviour, "OnWillRenderObject");
                        }
                    }
                }
                RenderImage(camera);
            }
            current = null;
        }

        // The image effects: the camera's picture (source, the size of its part of the screen or target
        // texture) to each enabled script on its object with OnRenderImage, into its target texture (null
        // is the screen).
        static void RenderImage(Camera camera)
        {
            RenderTexture source = null;
            foreach (Component component in camera.gameObject.m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour && behaviour.isActiveAndEnabled && behaviour.m_Live
                    && MessageDispatch.Find(behaviour.GetType(), "OnRenderImage", typeof(RenderTexture), typeof(RenderTexture)) != null)
                {
                    Texture size = camera.targetTexture;
                    source = source ?? new RenderTexture((int)((size != null ? size.width : Screen.width) * camera.rect.width),
                        (int)((size != null ? size.height : Screen.height) * camera.rect.height), 24);
                    MessageDispatch.Send(behaviour, "OnRenderImage", source, camera.targetTexture);
                }
            }
        }
    }
}
