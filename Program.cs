/*
 * Registers the game's scenes by name, in a fixed order, and starts the player loop at the scene
 * named by the first argument, or at "title" when there is none. Each scene is a builder that
 * makes game objects carrying script components and fills their texture and array fields with
 * named blank textures. The loop runs a builder only at the end of a frame in which that scene's
 * load was asked for, and then calls Awake on the new components.
 */
using UnityEngine;

/// <summary>
/// The start: builds the game's scenes in code, in build order, with what the scripts look up and
/// what the engine would have set from their public fields, then runs the player loop.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes();
		Application.Run(args.Length > 0 ? args[0] : "title");
	}

	public static void Scenes()
	{
		// Clearing first lets Scenes be called again, as each test setup does, without adding
		// duplicate entries that a name lookup or an index load would then pick.
		Application.scenes.Clear();
		Application.scenes.Add(("title", () =>
		{
			// The tag is what GameObject.FindWithTag matches, so other scripts can find this
			// controller.
			Add<gameControlScript>("gameControllerTag");
			var title = Add<titleScript>();
			title.titleImage = Blank("titleImage", 720, 540);
			title.warriorImage = Blank("warriorImage");
			title.thiefImage = Blank("thiefImage");
			title.paladinImage = Blank("paladinImage");
			title.questionImage = Blank("questionImage", 64, 64);
		}));
		Application.scenes.Add(("levelselect", () => Add<levelSelectScript>()));
		Application.scenes.Add(("main", () =>
		{
			var spawner = Add<monsterSpawnScript>("monsterTag");
			// The chained assignment also hands the spawner its battle GUI.
			var battle = spawner.battleGUI = Add<battleGUIScript>("guiTag");
			battle.heartImage = Blank("heartImage", 64, 64);
			battle.swordImage = Blank("swordImage", 64, 64);
			battle.shieldImage = Blank("shieldImage", 64, 64);
			battle.bootImage = Blank("bootImage", 64, 64);
			battle.questionImage = Blank("questionImage", 64, 64);
			battle.monsterImageArray = new Texture[7];
			battle.bossImageArray = new Texture[7];
			for (int i = 0; i < 7; i++)
			{
				// Index-bearing names such as "monsterImageArray[3]" make each image tell which
				// slot it fills when printed as "<name>".
				battle.monsterImageArray[i] = Blank("monsterImageArray[" + i + "]", 150, 150);
				battle.bossImageArray[i] = Blank("bossImageArray[" + i + "]", 150, 150);
			}
			// Five kills bring a boss; the tests set killCounter to bossKillReq - 1 so that the
			// next kill brings one.
			battle.bossKillReq = 5;
			Add<playerPropertiesScript>("Player");
		}));
		Application.scenes.Add(("about", () =>
		{
			var about = Add<aboutGUI>();
			about.playerClassGUI = new string[3];
			about.playerLevelGUI = new float[3];
			about.playerEXPGUI = new float[3];
			about.playerATTGUI = new float[3];
			about.playerDEFGUI = new float[3];
			about.playerSPGUI = new float[3];
		}));
		Application.scenes.Add(("gameover", () =>
		{
			Add<gameoverScript>();
			Add<highscoreScript>();
			Add<UnityAdsScript>();
		}));
		Application.scenes.Add(("testHighscore", () =>
		{
			Add<gameControlScript>("gameControllerTag");
			Add<testHighscoreScript>();
		}));
	}

	/// <summary>
	/// The tag stays null when none is given, so FindWithTag with any tag skips these objects.
	/// </summary>
	static T Add<T>(string tag = null) where T : MonoBehaviour, new() => new GameObject { tag = tag }.AddComponent<T>();

	/// <summary>A blank placeholder for missing art, named after its field.</summary>
	static Texture Blank(string name, int width = 200, int height = 200) => new Texture { name = name, width = width, height = height };
}
