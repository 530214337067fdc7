/*
 * Turns the object to face the main camera, once in Start and then every frame, unless playStype
 * is Style.OneTimeOnly, which disables the component so Update stops running.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
		void Start ()
		{
				// Forward points from this object to the camera.
				transform.rotation = Quaternion.LookRotation (Camera.main.transform.position - transform.position);
				if (playStype == Style.OneTimeOnly) {
						this.enabled = false;
				}
		}

		void Update ()
		{
				transform.rotation = Quaternion.LookRotation (Camera.main.transform.position - transform.position);
		}

		public Style playStype;
}
