/*
 * Shows a title chosen by language, with a matching shadow copy, and plays its animation. Start
 * caches the renderers and text meshes of both objects and hides them, and ShowTitle later fills,
 * shows and animates them.
 */
using UnityEngine;
using AC;

public class TitleScript : MonoBehaviour
{
	public GameObject TitleText;
	public GameObject TitleShadow;

	private Renderer TitleTextRenderer;
	private Renderer TitleShadowRenderer;
	private TextMesh TitleTextMesh;
	private TextMesh TitleShadowMesh;
	private Animator anim;

	public bool IsVienna = true;

	public void Start()
	{
		// Without both objects nothing is cached, so ShowTitle and HideTitle then do nothing.
		if (!TitleText || !TitleShadow)
			return;

		anim = GetComponent<Animator>();
		
		TitleTextRenderer = TitleText.GetComponent<Renderer>();
		TitleTextMesh = TitleText.GetComponent<TextMesh>();
		
		TitleShadowRenderer = TitleShadow.GetComponent<Renderer>();
		TitleShadowMesh = TitleShadow.GetComponent<TextMesh>();

		HideTitle();
	}

	public void ShowTitle()
	{
		// Every cached component and the Animator must exist, or the title stays hidden.
		if (!anim ||
		    !TitleTextRenderer || !TitleTextMesh ||
		    !TitleShadowRenderer || !TitleShadowMesh)
			return;

		int Language = Options.GetLanguage();
		string Title = string.Empty;
		string TitlePT = string.Empty;
		string TitleIT = string.Empty;
		string TitlePL = string.Empty;

		// IsVienna selects one of two title sets, each with four languages.
		if (IsVienna) {
			Title = "Vienna 1908";
			TitlePT = "Viena 1908";
			TitleIT = "Vienna 1908";
			TitlePL = "Wiedeń 1908";
		} else {
			Title = "Examination Day";
			TitlePT = "Dia da Prova";
			TitleIT = "Giorno dell'esame";
			TitlePL = "Dzień egzaminu";
		}

		// Language codes 2, 3 and 4 pick the Portuguese, Italian and Polish text; any other code
		// uses the first text of the set.
		if (Language == 2) {
			TitleTextMesh.text = TitlePT;
			TitleShadowMesh.text = TitlePT;
		} else if (Language == 3) {
			TitleTextMesh.text = TitleIT;
			TitleShadowMesh.text = TitleIT;
		} else if (Language == 4) {
			TitleTextMesh.text = TitlePL;
			TitleShadowMesh.text = TitlePL;
		} else {
			TitleTextMesh.text = Title;
			TitleShadowMesh.text = Title;
		}

		TitleTextRenderer.enabled = true;
		TitleShadowRenderer.enabled = true;

		anim.Play("TitleAnimation");
	}

	public void HideTitle()
	{
		if (!TitleTextRenderer || !TitleShadowRenderer)
			return;

		TitleTextRenderer.enabled = false;
		TitleShadowRenderer.enabled = false;
	}
}
