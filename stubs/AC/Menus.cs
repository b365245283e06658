// Small working replacement for the parts of Adventure Creator the game's scripts call (not the
// toolkit itself): the scene's menus, their elements and the journal's pages.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AC
{
	public class PlayerMenus : MonoBehaviour
	{
		public readonly List<Menu> menus = new List<Menu>();

		public static List<Menu> GetMenus() => KickStarter.playerMenus ? KickStarter.playerMenus.menus : new List<Menu>();

		public static Menu GetMenuWithName(string menuName) => GetMenus().FirstOrDefault(m => m.title == menuName);

		/// <summary>True while a menu that pauses the game is on, that menu excepted.</summary>
		public bool ArePauseMenusOn(Menu excludingMenu) => menus.Any(m => m != excludingMenu && m.pausesGame && m.IsEnabled());
	}

	public class Menu : Object
	{
		public int id;
		public string title;
		public bool pausesGame;
		public readonly List<MenuElement> elements = new List<MenuElement>();
		bool isOn;

		public bool IsEnabled() => isOn;

		/// <summary>Shows the menu; one that pauses the game pauses it. There is no fade here.</summary>
		public void TurnOn(bool doFade)
		{
			isOn = true;
			if (pausesGame)
				KickStarter.sceneSettings.PauseGame();
		}

		/// <summary>Hides the menu; one that paused the game lets it go on.</summary>
		public void TurnOff(bool doFade)
		{
			isOn = false;
			if (pausesGame && KickStarter.stateHandler.gameState == GameState.Paused)
				KickStarter.stateHandler.gameState = GameState.Normal;
		}
	}

	public class MenuElement : Object
	{
		public int ID;
	}

	public class JournalPage
	{
		public string text = "";
	}

	public class MenuJournal : MenuElement
	{
		public readonly List<JournalPage> pages = new List<JournalPage>();
		public UnityEngine.UI.Text uiText;
		/// <summary>The page's area on screen; the text fits while its height is no more than this rect's.</summary>
		public RectTransform pageRect;

		public RectTransform GetRectTransform(int slot) => pageRect;
	}
}
