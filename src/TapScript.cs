using UnityEngine;
using AC;

// This class is very simple. Its main goal is to change the animation of the tap, 
// depending on current state
public class TapScript : MonoBehaviour
{
	// This method starts the running animation IF THE TAP IS IDLE
	// If it's already running, do nothing
	public void StartRunning()
	{
		// The "State" float parameter is 1 while the tap is running and 0 while it is idle or
		// dripping.
		float state;
		
		// First, get animator
		Animator anim = GetComponent<Animator>();
		if (!anim)
		{
			return;
		}
		
		// If it's idle, then start running
		state = anim.GetFloat("State");
		// Guarding on State avoids calling Play again and restarting the running clip from its
		// first frame.
		if (state != 1f)
		{		
			// Change state, and start playing animation
			anim.SetFloat("State", 1f);
			anim.Play("TapRunningAnimation");
		}
	}
	
	// This method sets the tap to return to idle
	public void ReturnToIdle()
	{
		// First, get animator
		Animator anim = GetComponent<Animator>();
		// Does nothing when the object has no Animator.
		if (!anim)
		{
			return;
		}
		
		// Puts it in idle mode and plays the animation
		anim.SetFloat("State", 0f);
		// Resets State to 0, so the next StartRunning call plays the running clip again.
		anim.Play("TapDripAnimation");
	}
}
