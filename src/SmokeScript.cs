using UnityEngine;
using AC;

// Simple class to trigger on/off smoke particles
public class SmokeScript : MonoBehaviour
{
	/// <summary>
	/// A speed of 0 keeps the smoke frozen until StartSmokeAnimation sets it back to 1.
	/// </summary>
	private Animator anim;

	
	// Start is called once
	void Start ()
	{
		// Get Animator
		anim = GetComponent<Animator>();
		// Without an Animator the smoke is also left visible.
		if (!anim)
		{
			return;
		}
		
		// Animation is paused
		anim.speed = 0;
		
		// Turn visibility off
		ToggleVisibility(false);
	}
	
	
	// ToggleVisibility, toggle gameObject visibility
	private void ToggleVisibility(bool visible)
	{
		// Get the renderer child
		Renderer rend = gameObject.GetComponentInChildren<Renderer>();
		// Uses the first Renderer on this object or its children.
		rend.enabled = visible;
	}
	
	
	// StartSmokeAnimation: Start smoke animation
	private void StartSmokeAnimation()
	{
		// Toggle visibility on
		ToggleVisibility(true);

		// If there's no animator, just return
		if (!anim)
		{
			return;
		}

		// Resumes animation
		anim.speed = 1;

		// Plays animation
		anim.Play("SmokeAnimation");
	}
}
