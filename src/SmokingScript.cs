/*
 * Plays the SmokingInit or SmokingEnd state on this object's Animator; calls are ignored without
 * one.
 */
using UnityEngine;

public class SmokingScript : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}

	public void StartSmoking() {
		if (!anim)
			return;
		anim.Play("SmokingInit");
	}

	public void QuitSmoking() {
		if (!anim)
			return;
		anim.Play("SmokingEnd");
	}
}
