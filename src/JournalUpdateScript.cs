using UnityEngine;
using AC;

// This script is used to make the sprite glow,
// as a visual hint that a journal entry has been added.
public class JournalUpdateScript : MonoBehaviour
{
	/// <summary>
	/// Both may be absent. Each use is guarded.
	/// </summary>
	private Animator anim;
	private Renderer rend;
	
	/// <summary>
	/// Offset of the icon from the camera position in world units. It keeps the icon at a fixed
	/// screen spot while the camera moves.
	/// </summary>
	public float deltaX = -8.5f;
	public float deltaY = 3.7f;
	
	
	// Start: Called once when object is initiated
	void Start ()
	{
		// The renderer is fetched before the animator check, so visibility toggling works even
		// without an Animator.
		rend = GetComponent<Renderer>();
		anim = GetComponent<Animator>();
		
		// If there's no animator, just return
		if (!anim)
		{
			// Without an Animator the icon is not hidden at start.
			return;
		}

		// Toggle visibility
		ToggleVisibility(false);
	}
	
	
	// PlayJournalEntryAddedAnimation: Play animation over the journal icon.
	public void PlayJournalEntryAddedAnimation()
	{
		// If there's no animator, just return
		if (!anim)
		{
			// Without an Animator the icon stays as it was; it is not shown.
			return;
		}

		// Makes the sprite visible
		ToggleVisibility(true);

		// Plays animation
		anim.Play("JournalEntryAdded");
	}
	
	
	// SetVisibilityOff: Turn off the icon visibility.
	public void SetVisibilityOff()
	{
		// Public entry point for hiding the icon, for example from an animation event or an action
		// list.
		ToggleVisibility(false);
	}
	
	
	// ToggleVisibility: Toggle visibility of gameObject
	private void ToggleVisibility(bool state)
	{
		if (!rend)
		{
			// ToggleVisibility does nothing when there is no Renderer.
			return;
		}

		rend.enabled = state;
	}
	
	
	// Update: update position if visible
	void Update()
	{
		// If there's t transform or renderer or they're disabled, just return
		if ((!transform) || (!rend) || (! rend.enabled))
		{
			// Repositioning runs only while the icon is visible.
			return;
		}

		// If there's no camera
		Vector3 cameraPosition = Vector3.zero;
		// Falls back to Camera.main when Adventure Creator's main camera is not set.
		if (!KickStarter.mainCamera)
		{		
			// Use the default camera
			cameraPosition = Camera.main.gameObject.transform.position;
		}
		else
		{
			// Use AC one
			cameraPosition = KickStarter.mainCamera.lookAtTransform.position;
		}
		
		// Adjust the position conveniently
		Vector3 thisPosition = transform.position;
		// Only x and y follow the camera. z keeps its scene value for draw order and depth.
		thisPosition.x = cameraPosition.x + deltaX;
		thisPosition.y = cameraPosition.y + deltaY;		
		transform.position = thisPosition;
	}
}
