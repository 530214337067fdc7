/*
 * Remembers the Animator's starting state on layer 0 and, on each re-enable after the first,
 * restarts that state from its beginning.
 */
using UnityEngine;
/// <summary>
/// 混动控件重置
/// </summary>
public class AnimatorReset : MonoBehaviour {
    Animator animator;
    private bool firstStartUp = true;
    private int firstStateHash;
    void Awake()
    {
        animator = gameObject.GetComponent<Animator>();
        if (animator == null)
        {
            return;
        }
        firstStateHash = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;

    }
    void OnEnable()
    {
        if (animator != null && !firstStartUp)
        {
            // Layer -1 and normalized time 0 restart the remembered state from its first frame.
            animator.Play(firstStateHash, -1, 0f);
            // Update(0) applies the restarted pose at once instead of waiting for the next frame.
            animator.Update(0);
        }
        firstStartUp = false;
    }
}
