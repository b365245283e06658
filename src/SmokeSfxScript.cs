/*
 * Plays a randomly chosen smoke animation state and can freeze it by setting the Animator speed to
 * zero.
 */
using UnityEngine;

public class SmokeSfxScript : MonoBehaviour
{
	private Animator animator;

	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator>();
	}

	void StopAnimation()
	{
		if ( !animator ) {
			return;
		}
		animator.speed = 0;
	}

	void PlayAnimation ()
	{
		if ( !animator ) {
			return;
		}
		
		string AnimationName = "SmokeSfx";
		// The integer Random.Range excludes its upper bound, so this yields SmokeSfx1 through
		// SmokeSfx4.
		AnimationName += Random.Range (1, 5).ToString ();
		UpdateAnimation (AnimationName);
	}

	void UpdateAnimation (string AnimationName)
	{
		if ( !animator ) {
			return;
		}
		
		// Speed is restored first because StopAnimation leaves it at zero, which would freeze any
		// newly played state.
		animator.speed = 1;
		animator.Play (AnimationName);
	}
}
