/*
 * Shows a save and load screen drawn on a 720 by 1280 layout, with a quit overlay. Start reads up
 * to three XML save slots into the parallel per-slot arrays, and OnGUI turns them into one load
 * button per slot. Saves and loads go through gameControlScript.control. The quitScreenToggle flag
 * picks which view is drawn each frame.
 */
using System;
using UnityEngine;
using System.IO;

[Serializable]
public class aboutGUI : MonoBehaviour
{
	public GUISkin customSkin;
	public float originalWidth = 720.0f;
	public float originalHeight = 1280.0f;
	private Vector2 scale;
	private Vector2 pivotPoint;
	public bool quitScreenToggle = false;
	/// <summary>
	/// Parallel arrays indexed by slot minus one. Each needs at least three entries, because Start
	/// and OnGUI use indices 0 to 2.
	/// </summary>
	public string[] playerClassGUI;
	public float[] playerLevelGUI;
	public float[] playerEXPGUI;
	public float[] playerATTGUI;
	public float[] playerDEFGUI;
	public float[] playerSPGUI;

	public void Start()
	{
		// Slot numbers run from 1 to 3. A slot with no file keeps whatever values its array
		// entries already hold.
		for (int i = 1; i <= 3; ++i)
		{
			if (System.IO.File.Exists(Application.persistentDataPath + "/playerInfo" + i + ".dat"))
			{
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(PlayerData));
				using var file = System.IO.File.Open(Application.persistentDataPath + "/playerInfo" + i + ".dat", FileMode.Open);
				var data = serializer.Deserialize(file) as PlayerData;
				file.Close();
				
				playerClassGUI[i - 1] = data.pClass;
				playerLevelGUI[i - 1] = data.pLVL;
				playerEXPGUI[i - 1] = data.pCurrentEXP;
				playerATTGUI[i - 1] = data.pATT;
				playerDEFGUI[i - 1] = data.pDEF;
				playerSPGUI[i - 1] = data.pSP;
			}
		}
	}

	public void OnGUI()
	{
		GUI.skin = customSkin;
		pivotPoint = new Vector2 (0, 0);
		// For example, a 1080 by 1920 screen gives a scale of 1.5 on both axes, so every Rect
		// below is in reference units.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		GUIUtility.ScaleAroundPivot (scale, pivotPoint);

		// Escape can only open the overlay. Closing it takes the Return to Game button.
		if (Input.GetKeyUp ("escape") && !quitScreenToggle)
		{
			quitScreenToggle = !quitScreenToggle;
			Debug.Log("ESCAPE PRESSED");
		}

		if (quitScreenToggle)
		{
			if (GUI.Button(new Rect(210, 640, 300, 100), "Return to Game"))
				quitScreenToggle = !quitScreenToggle;

			if (GUI.Button(new Rect(210, 840, 300, 100), "Quit Game"))
				Application.Quit();
		}

		// This is checked after the overlay buttons, so a click on Return to Game draws the main
		// view in that same pass.
		if (!quitScreenToggle)
		{
			GUI.Label(new Rect(0, 50, 720, 160),
			          "Dungeon Clicker\n" +
			          "Version 1.0b\n" +
			          "Copyright 2014 Jane Doe\n" +
			          "Email: contact@studio.example\n" +
			          "Twitter: @studio_example");

			// The slot labels below are filled only in Start, so they do not change after a save
			// here.
			if (gameControlScript.control.showSaveButtons)
			{
				if (GUI.Button(new Rect(15, 250, 100, 100), "Save 1"))
					gameControlScript.control.Save(1);
				
				if (GUI.Button(new Rect(15, 365, 100, 100), "Save 2"))
					gameControlScript.control.Save(2);
					
				if (GUI.Button(new Rect(15, 480, 100, 100), "Save 3"))
					gameControlScript.control.Save(3);

				if (GUI.Button(new Rect(240, 720, 240, 240), "Return to Game"))
					Application.LoadLevel("main");
			} 
			
			// Each load button passes Load the slot number, which is one above the array index,
			// and then switches to the main scene.
			if (GUI.Button(new Rect(130, 250, 575, 100), playerClassGUI[0] + " LVL: " + playerLevelGUI[0] + " EXP: " + playerEXPGUI[0] + " ATT: " + playerATTGUI[0] + " DEF: " + playerDEFGUI[0] + " SP: " + playerSPGUI[0]))
			{
				gameControlScript.control.Load(1);
				Application.LoadLevel("main");
			}

			if (GUI.Button(new Rect(130, 365, 575, 100), playerClassGUI[1] + " LVL: " + playerLevelGUI[1] + " EXP: " + playerEXPGUI[1] + " ATT: " + playerATTGUI[1] + " DEF: " + playerDEFGUI[1] + " SP: " + playerSPGUI[1]))
			{
				gameControlScript.control.Load(2);
				Application.LoadLevel("main");
			}

			if (GUI.Button(new Rect(130, 480, 575, 100), playerClassGUI[2] + " LVL: " + playerLevelGUI[2] + " EXP: " + playerEXPGUI[2] + " ATT: " + playerATTGUI[2] + " DEF: " + playerDEFGUI[2] + " SP: " + playerSPGUI[2]))
			{
				gameControlScript.control.Load(3);
				Application.LoadLevel("main");
			}

			if (GUI.Button(new Rect(240, 960, 240, 240), "Return to Title"))
				Application.LoadLevel("title");

			if (GUI.Button(new Rect(10, 1216, 64, 64), "Quit"))
				quitScreenToggle = !quitScreenToggle;
		}
	}
}
