/*
 * Switches this object's Animator between background smoke start and end states on request.
 */
using UnityEngine;

public class SmokingBackgroundScript : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}

	public void StartSmoking() {
		// Does nothing until Start finds an Animator.
		if (!anim)
			return;
		anim.Play("SmokingBackgroundInit");
	}

	public void QuitSmoking() {
		if (!anim)
			return;
		anim.Play("SmokingBackgroundEnd");
	}
}
