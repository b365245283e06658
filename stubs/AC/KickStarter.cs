// Small working replacement for the parts of Adventure Creator the game's scripts call (not the
// toolkit itself): KickStarter finds AC's parts among the scene's objects, as AC does.
using System.Linq;
using UnityEngine;

namespace AC
{
	public static class KickStarter
	{
		public static MainCamera mainCamera => Find<MainCamera>();
		public static StateHandler stateHandler => Find<StateHandler>();
		public static SceneSettings sceneSettings => Find<SceneSettings>();
		public static PlayerMenus playerMenus => Find<PlayerMenus>();

		internal static T Find<T>() where T : Object => (T)Object.FindObjectsOfType(typeof(T)).FirstOrDefault();
	}

	public class MainCamera : MonoBehaviour
	{
		/// <summary>The point the camera looks at, which the screen-fixed scripts follow.</summary>
		public Transform lookAtTransform;
		/// <summary>Each shake asked for, kept so the host can show it.</summary>
		public readonly System.Collections.Generic.List<(float strength, float seconds, bool stopCamera)> shakes =
			new System.Collections.Generic.List<(float, float, bool)>();

		public void Shake(float strength, float seconds, bool stopCamera) => shakes.Add((strength, seconds, stopCamera));
	}

	public class StateHandler : MonoBehaviour
	{
		public GameState gameState = GameState.Normal;
	}

	public class SceneSettings : MonoBehaviour
	{
		public void PauseGame() => KickStarter.stateHandler.gameState = GameState.Paused;
	}
}
