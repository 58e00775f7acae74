/*
 * Plays named states on an optional Animator and does nothing when none is assigned.
 */
using UnityEngine;

public class ZBAnimator : MonoBehaviour
{
    public Animator Animator;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void PlayShoot()
    {
        if (Animator)
        {
            Animator.Play("Throw");
        }
    }

    public void PlayIdle()
    {
        if (Animator)
        {
            Animator.Play("Idle");
        }
    }

    /// <summary>
    /// Plays the same Idle state as PlayIdle; Aim calls it.
    /// </summary>
    public void PlayAnim()
    {
        if (Animator)
        {
            Animator.Play("Idle");
        }
    }
}
