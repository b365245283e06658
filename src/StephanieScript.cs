/*
 * Picks a random drawing, mustache or down animation each time ReturnToIdle is called. Start plays
 * the same state that PlayDraw1Animation uses.
 */
using UnityEngine;

public class StephanieScript : MonoBehaviour {
    Animator anim;

    public float Frequency = 3.0f;
    public int MaxRange = 10;

    void Start()
    {
        anim = GetComponent<Animator>();
        if (anim == null)
            return;

        anim.speed = 1.0f;
        PlayIdleAnimation();
    }

    void UpdateAnimation()
    {
        // With MaxRange 10 the roll is 0 to 9: 0 plays the mustache clip (one in ten), and each
        // other branch gets three in ten. Raising MaxRange only adds to the down clip's share.
        int decision = Random.Range(0, MaxRange);

        switch(decision)
        {
            case 0:
                PlayMustacheAnimation();
                break;

            case 1:
            case 2:
            case 3:
                PlayDraw1Animation();
                break;

            case 4:
            case 5:
            case 6:
                PlayDraw2Animation();
                break;

            default:
                PlayDownAnimation();
                break;
        }
    }

    void ReturnToIdle()
    {
        UpdateAnimation();
    }

    void PlayIdleAnimation()
    {
        anim.Play("StephanieDraw1");
    }

    void PlayDownAnimation()
    {
        anim.Play("StephanieDown");
    }

    void PlayDraw1Animation()
    {
        anim.Play("StephanieDraw1");
    }

    void PlayDraw2Animation()
    {
        anim.Play("StephanieDraw2");
    }

    void PlayMustacheAnimation()
    {
        anim.Play("StephanieMustache");
    }
}
