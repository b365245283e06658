/*
 * Plays named Animator states for a character, each guarded by a null check on the Animator
 * fetched in Start.
 */
using UnityEngine;

public class ScholarScript : MonoBehaviour
{
	Animator anim;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	void ReturnToIdle()
	{
		// ReturnToIdle goes through PlayIdleDL, so the down-left idle is the default rest pose,
		// and changing that method changes both.
		PlayIdleDL ();
	}

	void PlayIdleDL()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("ScholarIdleDL");
	}

	void PlayIdleUL()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("ScholarIdleUL");
	}

	void PlayHeadTilt()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("ScholarHeadTilt");
	}

	void PlayScratchBeard()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("ScholarScratchBeard");
	}

	void PlayWalk_DL()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("Walk_DL");
	}

	void PlayWalk_DR()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("Walk_DR");
	}

	void PlayWalk_UL()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("Walk_UL");
	}

	void PlayWalk_UR()
	{
		if ( !anim ) {
			return;
		}
		anim.Play ("Walk_UR");
	}
}
