/*
 * Plays named Animator states and one-shot clips through a shared AudioSource. Each method returns
 * early if its Animator, source or clip is missing. No method calls another within this class. The
 * Animator is fetched in Start, so the animation methods do nothing before Start has run.
 */
using UnityEngine;

public class JanitorScript : MonoBehaviour
{
	Animator anim;
	public AudioSource movieAudio;
	public AudioClip audioSlips;
	public AudioClip audioFalls;
	public AudioClip audioUp;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	void StopSfx()
	{
		// Without the assigned source the whole method is skipped, and no other source is muted
		// either.
		if ( !movieAudio ) {
			return;
		}
		movieAudio.Stop ();
		// Every active AudioSource is silenced by setting its volume to zero rather than stopping
		// it, which includes movieAudio after its Stop.
		AudioSource[] objs = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource obj in objs) {
			obj.volume = 0.0f;
		}
	}

	void ReturnToIdle()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("JanitorIdleBlack");
	}

	void PlayInverseIdle()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("JanitorIdleBlackInverse");
	}

	void PlayMildAnimation()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("JanitorMild");
	}

	void PlayRageAnimation()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("JanitorRage");
	}

	void PlaySlipAnimation()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("JanitorSlip");
	}

	void PlayTripAnimation()
	{
		if ( !anim ) {
			return;
		}
	}

	void PlayWalk_L_Animation ()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("Walk_L");
	}

	void PlayWalk_UR_Animation ()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("Walk_UR");
	}

	void PlayTalkAnimation()
	{
		if ( !anim ) {
			return;
		}
	}

	void PlaySlipsSound()
	{
		if ( !movieAudio || !audioSlips ) {
			return;
		}
		// PlayOneShot layers the clip over whatever the source is already playing instead of
		// replacing it.
		movieAudio.PlayOneShot (audioSlips);
	}

	void PlayFallsSound()
	{
		if ( !movieAudio || !audioFalls ) {
			return;
		}
		movieAudio.PlayOneShot (audioFalls);
	}

	void PlayUpSound()
	{
		if ( !movieAudio || !audioUp ) {
			return;
		}
		movieAudio.PlayOneShot (audioUp);
	}
}
