/*
 * Every Frequency seconds, draws a number below MaxRange and plays one of two leaf moves on 0 or
 * 1; without an Animator, nothing is scheduled.
 */
using UnityEngine;

using AC;

public class LeafScript : MonoBehaviour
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
		// With MaxRange 10, each move has a one-in-ten chance per tick; with MaxRange 1, only the
		// first move can ever play.
		var RandomAnimation = Random.Range(0, MaxRange);

		switch(RandomAnimation) {
		case 0:
			PlayLeafMove1Animation();
			break;
		case 1:
			PlayLeafMove2Animation();
			break;
		}
	}

	void ReturnToIdle()
	{
		anim.Play("Default");
	}

	#region Play Animations
	void PlayLeafMove1Animation()
	{
		anim.Play("LeafMove1");
	}

	void PlayLeafMove2Animation()
	{
		anim.Play("LeafMove2");
	}
	#endregion
}
