/*
 * Picks a random drawing, looking or idle animation each time ReturnToIdle is called, and plays a
 * snap clip through movieAudio on request. Start begins on the Idle_L state.
 */
using UnityEngine;

public class SchieleScript : MonoBehaviour {
    Animator anim;

    public float Frequency = 3.0f;
    public int MaxRange = 10;

    public AudioSource movieAudio = null;
    public AudioClip audioSnap = null;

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
        // Integer Random.Range excludes MaxRange. With 10, the values 0 to 9 give each drawing
        // clip and the look clip two chances in ten, and idle four in ten; a larger MaxRange only
        // raises idle's share.
        int decision = Random.Range(0, MaxRange);

        switch (decision)
        {
            case 0:
            case 1:
                PlayDraw1Animation();
                break;

            case 2:
            case 3:
                PlayDraw2Animation();
                break;

            case 4:
            case 5:
                PlayLookAnimation();
                break;

            default:
                PlayIdleAnimation();
                break;
        }
    }

    void ReturnToIdle()
    {
        UpdateAnimation();
    }

    void PlayIdleAnimation()
    {
        anim.Play("Idle_L");
    }

    void PlayDraw1Animation()
    {
        anim.Play("SchieleDraw1");
    }

    void PlayDraw2Animation()
    {
        anim.Play("SchieleDraw2");
    }

    void PlayBreakAnimation()
    {
        anim.Play("SchieleBreak");
    }

    void PlayLookAnimation()
    {
        anim.Play("SchieleLook");
    }

    void PlaySnapSound()
    {
        if (movieAudio == null || audioSnap == null)
            return;

        movieAudio.PlayOneShot(audioSnap);
    }
}
