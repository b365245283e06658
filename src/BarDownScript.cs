using UnityEngine;

/// <summary>
/// The lower letterbox bar of the skip-cutscene prompt; CutsceneScript plays and stops its clip.
/// </summary>
public class BarDownScript : MonoBehaviour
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
		anim.Play("BarDownAnimation");
	}

	public void StopAnimation()
	{
		if (!anim) return;
		anim.speed = 0;
	}
}
