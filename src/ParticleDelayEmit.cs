/*
 * Plays this object's ParticleSystem delaySec seconds after each enable and stops it on disable.
 * Start disables the component if there is no ParticleSystem.
 */
using UnityEngine;
using System.Collections;

public class ParticleDelayEmit : MonoBehaviour
{
    public float delaySec = 1f;

    private ParticleSystem ps;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (null == ps)
        {
            this.enabled = false;
            return;
        }
    }

    IEnumerator ParticlePlay()
    {
        // The wait gives Start time to assign ps, since the first OnEnable runs before Start.
        yield return new WaitForSeconds(delaySec);
        ps.Play();
    }

    void OnEnable()
    {
        StartCoroutine(ParticlePlay());
    }

    void OnDisable()
    {
        // The pending Play is stopped; OnEnable starts it again.
        StopAllCoroutines();
        if (ps != null)
            ps.Stop();
    }
}
