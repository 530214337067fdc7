/*
 * Swings every child of this object back and forth about local Y between fromY and toY, each child
 * at its own random start angle and with its own direction. Start places the children using
 * cameraRotation's X and Z. A coroutine then holds motion for delay seconds before Update turns
 * them at a constant rate.
 */
using UnityEngine;
using System.Collections;

public class CityInTreeAnimation : MonoBehaviour
{
    private class ChildRotate
    {
        public Transform transform;
        public bool forward;
    }

    public Vector3 cameraRotation;
    public float fromY;
    public float toY;
    public float duration;
    public float delay = 5f;

    private ChildRotate[] children = new ChildRotate[0];
    private float deltaY;
    private Vector3 deltaRotation;
    private bool allowRotate = false;

    void Start()
    {
        // The step is per second and each frame turns it by deltaTime. Example: swinging from 0 to
        // 30 over 2 s turns 15 degrees a second.
        deltaRotation = new Vector3(0.0f, (toY - fromY) / duration, 0.0f);
        // ChildRotate
        int childCount = this.gameObject.transform.childCount;
        this.children = new ChildRotate[childCount];
        for (int index = 0; index < childCount; ++index)
        {
            this.children[index] = new ChildRotate();
            this.children[index].transform = this.gameObject.transform.GetChild(index);
            this.children[index].forward = true;
            // Start angles fall in the lower half of the range: with fromY 0 and toY 30, each
            // child begins between 0 and 15.
            var randomY = fromY + Random.Range(0, (toY-fromY) / 2);
            this.children[index].transform.localEulerAngles = new Vector3(cameraRotation.x, randomY, cameraRotation.z);
        }
        StartCoroutine(InitAsync());
    }

    IEnumerator InitAsync()
    {
        yield return new WaitForSeconds(delay);
        allowRotate = true;
    }
    
    void Update()
    {
        // Set only by InitAsync after the delay, so children rest at their start angles until
        // then.
        if (!allowRotate) return;

        for (int index = 0; index < this.children.Length; ++index)
        {
            Transform tr = this.children[index].transform;
            if (this.children[index].forward)
            {
                tr.localEulerAngles += deltaRotation * Time.deltaTime;
                // Direction flips only once the angle has passed a bound, so one frame's step can
                // overshoot toY or fromY slightly before turning back.
                if (tr.localEulerAngles.y > toY)
                {
                    this.children[index].forward = false;
                }
            }
            else
            {
                tr.localEulerAngles -= deltaRotation * Time.deltaTime;
                if (tr.localEulerAngles.y < fromY)
                {
                    this.children[index].forward = true;
                }
            }
        }
    }
}
