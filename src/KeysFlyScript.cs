/*
 * Caches the Animator at Start so later calls can play the KeysFly state and a one-shot fly clip,
 * each skipped when its component is missing.
 */
using UnityEngine;

public class KeysFlyScript : MonoBehaviour
{
    private Animator anim;
    public AudioSource movieAudio;
    public AudioClip audioFly;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void ReturnToIdle()
    {
        if (!anim) return;
    }

    void PlayFlyAnimation()
    {
        if (!anim) return;
        anim.Play("KeysFly");
    }

    void PlayFlySound()
    {
        // PlayOneShot layers the clip over whatever movieAudio is already playing instead of
        // replacing it.
        if (movieAudio != null && audioFly != null)
        {
            movieAudio.PlayOneShot(audioFly);
        }
    }
}
