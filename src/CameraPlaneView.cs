/*
 * Projects the camera's four viewport corners onto a plane and builds a matrix that maps one set
 * of points onto another. GetIntersection returns Vector3.zero when the ray misses the plane or
 * the hit lies behind the ray origin.
 */
using UnityEngine;

public class CameraPlaneView
{

    public static Vector3 GetIntersection(Plane plane, Ray ray)
    {
        float enter = 0.0f;
        if (plane.Raycast(ray, out enter))
        {
            // Requires a hit in front of the origin; the point is measured along the normalized
            // direction.
            if (enter > 0.0f)
                return ray.origin + (enter * ray.direction.normalized);
        }

        return Vector3.zero;
    }

    public static Vector3[] GetCameraPlaneIntersection(Camera camera, Vector3 normal, Vector3 planePoint)
    {
        Vector3[] rays = new Vector3[4];
        Plane plane = new Plane(normal, planePoint);
        //从下向上构造矩阵
        Ray ray1 = camera.ViewportPointToRay(new Vector3(0, 0, 1));
        Ray ray2 = camera.ViewportPointToRay(new Vector3(1, 0, 1));
        Ray ray3 = camera.ViewportPointToRay(new Vector3(0, 1, 1));
        Ray ray4 = camera.ViewportPointToRay(new Vector3(1, 1, 1));
        // Corners are stored bottom-left, bottom-right, top-left, top-right, and that order
        // becomes the column order in GetTransformMatrix.
        rays[0] = GetIntersection(plane, ray1);
        rays[1] = GetIntersection(plane, ray2);
        rays[2] = GetIntersection(plane, ray3);
        rays[3] = GetIntersection(plane, ray4);
        return rays;
    }

    public static Matrix4x4 GetTransformMatrix(Vector3[] vec_arr1, Vector3[] vec_arr2)
    {
        Matrix4x4 mat1 = Matrix4x4.zero;
        Matrix4x4 mat2 = Matrix4x4.zero;
        for (int i = 0; i < vec_arr1.Length; i++)
        {
            // Each point becomes a homogeneous column (x, y, z, 1). SetColumn accepts indices 0 to
            // 3, so the arrays can hold at most four points.
            mat1.SetColumn(i, new Vector4(vec_arr1[i].x, vec_arr1[i].y, vec_arr1[i].z, 1));
        }
        for (int i = 0; i < vec_arr2.Length; i++)
        {
            mat2.SetColumn(i, new Vector4(vec_arr2[i].x, vec_arr2[i].y, vec_arr2[i].z, 1));
        }
        // Since mat1 * mat1.inverse is the identity, the result maps column i of mat1 onto column
        // i of mat2; this requires mat1 to be invertible.
        return mat2 * mat1.inverse;
    }
}
