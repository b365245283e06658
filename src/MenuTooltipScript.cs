/*
 * Plays a language-specific tooltip state: language index 2 gives MenuTooltipPT, and any other
 * index gives MenuTooltipEN.
 */
using UnityEngine;

public class MenuTooltipScript : MonoBehaviour
{
	Animator anim;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	void PlayMenuTooltipAnimation()
	{
		if ( !anim ) {
			return;
		}
		int language = AC.Options.GetLanguage ();

		if ( language == 2) {
			anim.Play ("MenuTooltipPT");
		} else {
			anim.Play ("MenuTooltipEN");
		}
	}
}
