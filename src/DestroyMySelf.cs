/*
 * Destroys the GameObject this component is attached to when DestroySelf is called.
 */
using UnityEngine;

public class DestroyMySelf : MonoBehaviour {
    #region Public methods
    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }
    #endregion
}
