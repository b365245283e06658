using UnityEngine;

/// <summary>
/// The upper letterbox bar of the skip-cutscene prompt; CutsceneScript plays and stops its clip.
/// </summary>
public class BarUpScript : MonoBehaviour
{
	Animator anim;

	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	public void PlayAnimation()
	{
		if (!anim) return;
		anim.speed = 1;
		anim.Play("BarUpAnimation");
	}

	public void StopAnimation()
	{
		if (!anim) return;
		anim.speed = 0;
	}
}
