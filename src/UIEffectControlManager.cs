/*
 * Static registry of UIEffectControl instances. OnTopWindowLayerUpdated stores the new top layer
 * and then tells each registered control to recheck its visibility against it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEffectControlManager {

    /// <summary>
    /// Starts at 0, so before any update only controls with WindowLayer2Show of 0 stay shown.
    /// </summary>
    private static int curWindowLayer = 0;

    private static HashSet<UIEffectControl> effectControls = new HashSet<UIEffectControl>();

    public static void Clear() {
        effectControls.Clear();
    }

    public static void Add(UIEffectControl control) {
       effectControls.Add(control);
        
    }

    public static void Remove(UIEffectControl control) {
        if(effectControls.Contains(control)) {
            effectControls.Remove(control);
        }
    }

    public static void OnTopWindowLayerUpdated(int windowLayer) {
        curWindowLayer = windowLayer;
        foreach(var item in effectControls) {
            // Unity's == treats destroyed objects as null, so entries destroyed without
            // unregistering are skipped.
            if (item != null) {
                item.OnTopWindowLayerUpdated();
            }
        }
    }

    public static int GetCurrentWindowLayer() {
        return curWindowLayer;
    }
}
