/*
 * Keeps this GameObject active only while the top window layer recorded by UIEffectControlManager
 * equals WindowLayer2Show. It registers at Start so the manager's broadcasts reach it, and
 * unregisters when destroyed.
 */
using UnityEngine;

public class UIEffectControl : MonoBehaviour {

    [Tooltip("在哪个窗口层级可以显示特效")]
    public int WindowLayer2Show;

    [Tooltip("仅当当前窗口在最上层时才显示")]
    public bool OnlyShowOnTopWindow = true;

    void Start() {
        UIEffectControlManager.Add (this);
        ResetVisibility();
    }

    void OnDestroy() {
        UIEffectControlManager.Remove (this);
    }

    public void OnTopWindowLayerUpdated() {
        ResetVisibility();
    }

    private void ResetVisibility() {
        if(this.OnlyShowOnTopWindow) {
            int winLayer = UIEffectControlManager.GetCurrentWindowLayer();
            // Deactivating leaves the control registered, so a later layer broadcast can activate
            // it again.
            this.gameObject.SetActive(this.WindowLayer2Show == winLayer);
        }
    }

    public void SetWindowLayer2Show(int windowLayer) {
        this.WindowLayer2Show = windowLayer;
        this.ResetVisibility();
    }
}
