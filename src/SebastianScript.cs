/*
 * Counts finished idle cycles from all eight facing directions in one shared counter and switches
 * to a long idle once enough accumulate. With numLongCycles at 3, the third CountIdle call plays
 * LongIdle and resets the count to zero. ReturnToIdle also zeroes the count and plays Locomotion.
 */
using UnityEngine;

public class SebastianScript : MonoBehaviour
{
	int StillCycles = 0;
	int numLongCycles = 3;
	Animator anim;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	public void CountIdle_D() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_DL() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_L() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_UL() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_U() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_UR() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_R() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CountIdle_DR() {
		StillCycles++;
		CheckStillCycles ();
	}

	public void CheckStillCycles() {
		if ( StillCycles >= numLongCycles ) {
			PlayLongIdleAnimation();
		}
	}

	public void PlayLongIdleAnimation()
	{
		// If the Animator is missing, the counter is not reset, so every later check calls this
		// method again.
		if ( !anim ) {
			return;
		}

		StillCycles = 0;
		anim.Play ("LongIdle");

	}

	public void ReturnToIdle()
	{
		if ( !anim ) {
			return;
		}

		StillCycles = 0;
		anim.Play ("Locomotion");
	}
}
