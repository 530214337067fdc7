/*
 * Pauses and resumes the particle systems and Animators found under this object when Start ran.
 * Pause freezes particles and disables Animators; Resume plays particles and re-enables Animators.
 * Both need Start to have filled the arrays first.
 */
using UnityEngine;

public class EffectControl : MonoBehaviour
{
    private ParticleSystem[] _particleSystem;
    private Animator[] _animators;

    void Start()
    {
        _particleSystem = this.GetComponentsInChildren<ParticleSystem>();
        _animators = this.GetComponentsInChildren<Animator>();
    }

    public void Pause()
    {
        for (int i = 0; i < _particleSystem.Length; ++i)
        {
            _particleSystem[i].Pause();
        }
        for (int i = 0; i < _animators.Length; ++i)
        {
            _animators[i].enabled = false;
        }
    }

    public void Resume()
    {
        for (int i = 0; i < _particleSystem.Length; ++i)
        {
            _particleSystem[i].Play();
        }
        for (int i = 0; i < _animators.Length; ++i)
        {
            _animators[i].enabled = true;
        }
    }
}
