// Small working replacement for the parts of Adventure Creator the game's scripts call (not the
// toolkit itself): one store of global variables, and the player's options.
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
	public class GVar
	{
		/// <summary>An integer, or a boolean as BoolValue (1 or 0).</summary>
		public int val;
		public string textVal = "";
	}

	/// <summary>The store of the scene's global variables; a variable is made on first use, at 0 and "".</summary>
	public class RuntimeVariables : MonoBehaviour
	{
		readonly Dictionary<int, GVar> globalVars = new Dictionary<int, GVar>();

		public static GVar GetVariable(int id)
		{
			var vars = KickStarter.Find<RuntimeVariables>().globalVars;
			if (!vars.TryGetValue(id, out var v))
				vars[id] = v = new GVar();
			return v;
		}
	}

	public static class GlobalVariables
	{
		public static bool GetBooleanValue(int id) => RuntimeVariables.GetVariable(id).val == (int)BoolValue.True;

		public static void SetBooleanValue(int id, bool value) =>
			RuntimeVariables.GetVariable(id).val = (int)(value ? BoolValue.True : BoolValue.False);

		public static int GetIntegerValue(int id) => RuntimeVariables.GetVariable(id).val;

		public static void SetIntegerValue(int id, int value) => RuntimeVariables.GetVariable(id).val = value;

		public static string GetStringValue(int id) => RuntimeVariables.GetVariable(id).textVal;

		public static void SetStringValue(int id, string value) => RuntimeVariables.GetVariable(id).textVal = value;
	}

	public class OptionsData
	{
		/// <summary>2 Portuguese, 3 Italian, 4 Polish, any other English.</summary>
		public int language;
		public bool showSubtitles = true;
	}

	public static class Options
	{
		public static OptionsData optionsData = new OptionsData();

		public static int GetLanguage() => optionsData.language;
	}
}
