/*
 * Every Frequency seconds, starts the bug move animation with a chance of one in MaxRange; without
 * an Animator, nothing is scheduled.
 */
using UnityEngine;

using AC;

public class BugScript : MonoBehaviour
{
	private Animator anim;
	public float Frequency = 3.0f;
	public int MaxRange = 10;

	void Start ()
	{
		anim = GetComponent<Animator>();
		
		if (!anim)
			return;

		anim.speed = 1.0f;

		InvokeRepeating("UpdateAnimation", Frequency, Frequency);
	}

	void UpdateAnimation()
	{
		// Integer Random.Range excludes MaxRange: with 10 it returns 0 to 9, and only 0 plays.
		var RandomAnimation = Random.Range(0, MaxRange);

		switch(RandomAnimation) {
		case 0:
			PlayBugMoveAnimation();
			break;
		}
	}

	void ReturnToIdle()
	{
		anim.Play("Default");
	}

	#region Play Animations
	void PlayBugMoveAnimation()
	{
		anim.Play("BugMove");
	}
	#endregion
}
