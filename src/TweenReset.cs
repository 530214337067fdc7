/*
 * On every enable, rewinds each Tweener on this object and its children to the beginning and plays
 * it again.
 */
using UnityEngine;
using garnoNor.UI;

public class TweenReset : MonoBehaviour
{
    void OnEnable()
    {
        Tweener[] tweeners = GetComponentsInChildren<Tweener>();
        if (tweeners == null)
        {
            return;
        }
        for (int iter = 0; iter < tweeners.Length; ++iter)
        {
            Tweener tween = tweeners[iter];
            tween.ResetToBeginning();
            tween.Play(true);
        }

    }
}
