using UnityEngine;

/// <summary>
/// The player's scene list. Engine scenes are not rebuilt: each holds only the objects the scripts
/// look up by name, as blank placeholders, and the scripts attached to them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Scenes["MainMenu"] = () =>
		{
			MainCamera().AddComponent(typeof(MenuF));
			new GameObject("AudioChannel");
		};
		Host.Scenes["PlayGround_HK_SaiTin"] = () =>
		{
			MainCamera().AddComponent(typeof(MainF));
			new GameObject("AudioChannel");
			new GameObject("PlayGround_HK_StartPointGate");
			for (int lNo = 1; lNo <= 6; lNo++)
			{
				foreach (string lName in new[] { "Horse_Model", "HorseShadow", "Ridder_Model", "Horse", "Ridder" })
					new GameObject(lName + lNo);
				new GameObject("Whip");
			}
			foreach (string lName in new[] { "Lugger_W_RA01", "Lugger_W_Race1000", "Lugger_W_Race1800", "WinPointObj_A", "SPGrasswall01", "TV05", "TV06", "Box3583", "Track_Grass01", "Track_Grass_Rotat01", "Track_Land01", "Track_Land_Rotat01" })
				new GameObject(lName);
			GameObject.Find("TV06").AddComponent(typeof(ObjShowF));
		};
	}

	static GameObject MainCamera()
	{
		GameObject lCamera = new GameObject("Main Camera");
		lCamera.AddComponent(typeof(Camera));
		return lCamera;
	}
}
