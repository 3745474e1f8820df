/*
 * Computes the score of the run just finished from the saved level and experience and the
 * difficulty setting, and keeps one best score per class in an XML file, highscore.dat, in the
 * persistent data path. Start reads the stored bests, CalculateScore updates the best for the
 * current class, and SaveHighscore writes all three back. OnGUI then draws, every frame, the
 * values those steps left in the fields. HighscoreData carries the three bests to and from the
 * file.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Builds the end-of-run score screen.
/// </summary>
[System.Serializable]
public class highscoreScript : MonoBehaviour {

public GUISkin customSkin;

/// <summary>
/// OnGUI divides the real screen size by these, so every label rectangle below is in this
/// coordinate space.
/// </summary>
public float originalWidth 	= 720f;
public float originalHeight 	= 1280f;

private Vector2 scale;
private Vector2 pivotPoint;


/// <summary>
/// One best per class, and CalculateScore picks which one a run may update from pClass.
/// </summary>
public float highestPaladinScore;
public float highestThiefScore;
public float highestWarriorScore;

public float lastGameLevel;
public float lastGameExp;
public float lastGameClass;
public string lastGameDifficulty;

public float lastGameScore;
/// <summary>
/// Stays empty unless CalculateScore beats a stored best, so the second label shows nothing
/// otherwise.
/// </summary>
public string newHighscoreText = string.Empty;



/// <summary>
/// The order matters. Stored bests are loaded first, the last score is compared against them, and
/// then the merged result is written back.
/// </summary>
public void Start()
{

	lastGameLevel =  PlayerPrefs.GetFloat("Player Level");
	lastGameExp = PlayerPrefs.GetFloat("Player Exp");

	// Any difficulty value other than 0 or 1 is labeled Hard.
	if(gameControlScript.control.difficultySetting == 0)
		lastGameDifficulty = "Easy";

	else if(gameControlScript.control.difficultySetting == 1)
		lastGameDifficulty = "Medium";

	else
		lastGameDifficulty = "Hard";

	// With no file yet, the bests keep their current field values and the run is compared against
	// those.
	if(File.Exists(Application.persistentDataPath + "/highscore.dat"))
	{
		var serializer = new XmlSerializer(typeof(HighscoreData));
		using var file = File.Open(Application.persistentDataPath + "/highscore.dat", FileMode.Open);
		var data = serializer.Deserialize(XmlReader.Create(file)) as HighscoreData;
		file.Close();

		highestWarriorScore = data.highestWarriorScore;
		highestThiefScore = data.highestThiefScore;
		highestPaladinScore = data.highestPaladinScore;
	}

	CalculateScore();
	SaveHighscore();


}


public void OnGUI()
{
	GUI.skin = customSkin;
	pivotPoint.x = 0;
	pivotPoint.y = 0;

	// Layout is written for a 720x1280 portrait screen and stretched to the actual screen size.
	scale.x = Screen.width / originalWidth;
	scale.y = Screen.height / originalHeight;

	GUIUtility.ScaleAroundPivot(scale, pivotPoint);

	// The labels are stacked 50 units apart from y 350 to 550 in the 720x1280 space.
	GUI.Label(new Rect(25, 350, 720, 320),"Last Game Score: " + lastGameScore);
	GUI.Label(new Rect(25, 400, 720, 320), newHighscoreText);	

	GUI.Label(new Rect(25, 450, 720, 320),"Warrior: " + highestWarriorScore);
	GUI.Label(new Rect(25, 500, 720, 320),"Thief: " + highestThiefScore);	
	GUI.Label(new Rect(25, 550, 720, 320),"Paladin: " + highestPaladinScore);	

}


public void SaveHighscore()
{
	var serializer = new XmlSerializer(typeof(HighscoreData));
	// File.Create replaces any existing file, so all three bests are rewritten from the fields on
	// each save.
	var file = File.Create(Application.persistentDataPath + "/highscore.dat");
	var data = new HighscoreData();
	data.highestWarriorScore = highestWarriorScore;
	data.highestThiefScore = highestThiefScore;
	data.highestPaladinScore = highestPaladinScore;

	
	serializer.Serialize(file, data);
	file.Close();
	Debug.Log("highscore SAve executed");

}

public void LoadHighscore()
{
	// This does the same load as Start, and with no file the fields are left unchanged.
	if(File.Exists(Application.persistentDataPath + "/highscore.dat"))
	{
		var serializer = new XmlSerializer(typeof(HighscoreData));
		using var file = File.Open(Application.persistentDataPath + "/highscore.dat", FileMode.Open);
		var data = serializer.Deserialize(XmlReader.Create(file)) as HighscoreData;
		file.Close();
		
		highestWarriorScore = data.highestWarriorScore;
		highestThiefScore = data.highestThiefScore;
		highestPaladinScore = data.highestPaladinScore;

	}

	Debug.Log("highscore Load executed");
}


public void CalculateScore()
{
	
	// For example, level 3 with 12 leftover experience on Medium gives (300 + 12) * 2 = 624.
	lastGameScore = (lastGameLevel * 100 + lastGameExp) * (gameControlScript.control.difficultySetting + 1);	
	
	// Any pClass other than Warrior or Thief falls to the Paladin branch. Only a strictly higher
	// score replaces a best, so a tie changes neither the best nor newHighscoreText.
	if(gameControlScript.control.pClass == "Warrior")
	{
		if(lastGameScore > highestWarriorScore)
		{
			highestWarriorScore = lastGameScore;
			newHighscoreText = "NEW HIGHSCORE!!!";

		}
	}

	else if(gameControlScript.control.pClass == "Thief")
	{
		if(lastGameScore > highestThiefScore)
		{
			highestThiefScore = lastGameScore;
			newHighscoreText = "NEW HIGHSCORE!!!";
		}
	}
	
	else
	{
		if(lastGameScore > highestPaladinScore)
		{
			highestPaladinScore = lastGameScore;
			newHighscoreText = "NEW HIGHSCORE!!!";
		}
	}

}

}
