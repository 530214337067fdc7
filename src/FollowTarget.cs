/*
 * Moves this object to the Follow target's position plus offset each LateUpdate; passing null
 * keeps the previous target.
 */
using UnityEngine;
 
public class FollowTarget : MonoBehaviour
{
    public Vector3 offset = new Vector3(0, 0, 0);
    private Transform target;
 
    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position + offset;
        }
    }

    public void Follow(GameObject go)
    {
        if (go != null)
        {
            target = go.transform;
        }
    }
}
