/*
 * Bakes the scene around this object's position into a given cubemap. Bake builds a temporary cube
 * scaled to areaSize, with cubeMaterial if one is set. It places a 90-degree camera at the cube's
 * centre, renders all six faces into the cubemap and applies it. It then destroys the cube.
 */
using UnityEngine;

namespace garnoNor
{
    public class LightCubemapProbe : MonoBehaviour
    {
        public float areaSize;
        public Cubemap cubeMap;
        public Material cubeMaterial;

        public void Bake(Cubemap bakeCubemap)
        {
            // A null cubemap stops the bake before any temporary objects are created.
            if (null == bakeCubemap)
            {
                Debug.LogError("Please set the cube map!");

                return;
            }

            GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
            go.name = "CubemapCube";
            go.transform.position = transform.position;
            go.transform.rotation = Quaternion.identity;
            go.transform.localScale = new Vector3(areaSize, areaSize,
                                                  areaSize);

            if (cubeMaterial != null)
            {
                MeshRenderer renderer = go.GetComponent<MeshRenderer>();
                renderer.sharedMaterial = cubeMaterial;
            }

            GameObject cameraGo = new GameObject("CubemapCamera");
            Camera cubeMapCamera = cameraGo.AddComponent<Camera>();
            // Each face covers 90 degrees, so six faces span every direction.
            cubeMapCamera.fieldOfView = 90f;
            cubeMapCamera.nearClipPlane = 0.01f;
            // The far plane lies beyond the cube's faces: areaSize 20 gives 20, twice the distance
            // from the centre to each face.
            cubeMapCamera.farClipPlane = areaSize;
            // Parenting the camera to the cube lets DestroyImmediate(go) remove the camera as
            // well.
            cameraGo.transform.parent = go.transform;
            cameraGo.transform.localPosition = Vector3.zero;
            cameraGo.transform.rotation = Quaternion.identity;
            cameraGo.transform.localScale = Vector3.one;
            cubeMapCamera.RenderToCubemap(bakeCubemap);
            bakeCubemap.Apply();

            DestroyImmediate(go);
        }
    }
}
