/*
 * Animator and audio helpers for a door. Each method plays one named state (DoorIdle, DoorOpen,
 * DoorClose) or one clip through movieAudio, and does nothing when the component or clip it needs
 * is unassigned.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {
    Animator anim;

    public AudioSource movieAudio = null;
    public AudioClip audioOpen = null;
    public AudioClip audioClose = null;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void ReturnToIdle()
    {
        if (anim == null)
            return;

        anim.Play("DoorIdle");
    }

    void PlayOpenAnimation()
    {
        if (anim == null)
            return;

        anim.Play("DoorOpen");
    }

    void PlayOpenSound()
    {
        if (movieAudio == null || audioOpen == null)
            return;

        movieAudio.PlayOneShot(audioOpen);
    }

    void PlayCloseAnimation()
    {
        if (anim == null)
            return;

        anim.Play("DoorClose");
    }

    void PlayCloseSound()
    {
        if (movieAudio == null || audioClose == null)
            return;

        movieAudio.PlayOneShot(audioClose);
    }

    void PlayShake()
    {
        // The shake is skipped while AC global boolean variable 11 is true.
        bool value = AC.GlobalVariables.GetBooleanValue(11);

        if (value == true)
            return;

        AC.KickStarter.mainCamera.Shake(0.3f, 1f, false);
    }

    /// <summary>
    /// Sets the renderer's sortingOrder, not the GameObject layer; without a Renderer nothing
    /// changes.
    /// </summary>
    public void ChangeLayer(int newLayer)
    {
        Renderer rend = GetComponent<Renderer>();
        if (rend == null)
            return;

        rend.sortingOrder = newLayer;
    }
}
