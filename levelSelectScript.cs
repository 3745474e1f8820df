/*
 * Draws, with Unity's immediate-mode GUI, a difficulty menu laid out in 720 by 1280 units and
 * scaled to the screen. One flag switches it to a quit screen. Each difficulty button stores 0, 1
 * or 2 on the shared game controller, then loads the main scene.
 */
using UnityEngine;

public class levelSelectScript : MonoBehaviour {

public GUISkin customSkin;

public float originalWidth = 720f;
public float originalHeight = 1280f;

private Vector2 scale;
private Vector2 pivotPoint;

public bool quitScreenToggle = false;

public void OnGUI()
{
	GUI.skin = customSkin;
	pivotPoint.x = 0;
	pivotPoint.y = 0;

	// On a 1080 by 1920 screen both factors are 1.5, so a 300-wide button draws 450 wide.
	scale.x = Screen.width / originalWidth;
	scale.y = Screen.height / originalHeight;

	GUIUtility.ScaleAroundPivot(scale, pivotPoint);

	// Escape only opens the quit screen; only Return to Game closes it.
	if (Input.GetKeyUp("escape") && quitScreenToggle == false)
	{
		quitScreenToggle = !quitScreenToggle;
		Debug.Log("ESCAPE PRESSED");
	}
	


	if (quitScreenToggle == true)
	{
		if(GUI.Button( new Rect(210, 640,300, 100), "Return to Game"))
			quitScreenToggle = !quitScreenToggle;

		if(GUI.Button( new Rect(210, 840,300, 100), "Quit Game"))
			Application.Quit();
		
	}

	if (quitScreenToggle == false)
	{


		GUI.Label (new Rect(180, 20, 360, 100), "Select a Difficulty");

		if(GUI.Button( new Rect(180, 100,360, 100), "Easy"))
		{
			Debug.Log("Easy");
    		// Throws if gameControlScript.Awake has not yet set the static control.
    		gameControlScript.control.difficultySetting = 0;
    		Application.LoadLevel("main");

		}

    	if(GUI.Button( new Rect(180, 225, 360, 100), "Medium"))
    	{
			Debug.Log("Medium");
    		gameControlScript.control.difficultySetting = 1;     		
    		Application.LoadLevel("main");
    		
		}

    	if(GUI.Button( new Rect(180, 350, 360, 100), "Hard"))
    	{
			Debug.Log("Hard");
    		gameControlScript.control.difficultySetting = 2;
    		Application.LoadLevel("main");
    		
		}

		if (GUI.Button(new Rect(10, 1216,64,64),"Quit"))
			quitScreenToggle = !quitScreenToggle;
	
	}



}

}
