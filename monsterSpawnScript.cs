/*
 * Rolls a tier for an ordinary or boss monster from the player level in
 * gameControlScript.control.pLVL, then writes that tier's fixed stat row into the shared
 * gameControlScript.control.monsterArray at the row the caller names. A single instance survives
 * scene loads through the static monsterSpawn field. Each frame, while it holds no GUI reference,
 * Update looks for the object tagged guiTag to get a battleGUIScript to receive the rolled tier.
 * Update must have found that script before either spawn method is called, because both write
 * battleGUI.tier before touching the array.
 */
using UnityEngine;

[System.Serializable]
public class monsterSpawnScript : MonoBehaviour {
	/// <summary>
	/// Holds the last tier rolled by SpawnRandomMonster until the next call. It is always a whole
	/// number, because it is stored after Mathf.Round.
	/// </summary>
	public float randomMonsterTier;
	/// <summary>
	/// Holds the last tier rolled by SpawnBossMonster, kept apart from randomMonsterTier so one
	/// roll never overwrites the other.
	/// </summary>
	public float randomBossTier;
	/// <summary>
	/// Holds the level divided by three, recomputed at the start of both spawn methods and added to
	/// both ends of the roll range, so the range moves up as the level grows. Both methods
	/// overwrite it, so it holds whichever one ran last.
	/// </summary>
	public float weightedValue;
	public string monsterType = "Tier 1";
	public float monsterPower = 1;
	
	public GUISkin customSkin;
	public float originalWidth = 720;
	public float originalHeight = 1280;
	private Vector2 scale; //<--- scales the screen for the GUI	
	private Vector2 pivotPoint; //<--- scales the screen for the GUI
	
	/// <summary>
	/// Set by the first Start that runs. Any later copy destroys itself, so only this one survives
	/// scene loads.
	/// </summary>
	public static monsterSpawnScript monsterSpawn;
	
	/// <summary>
	/// Filled by Update rather than set once. It stays null until an object tagged guiTag with a
	/// battleGUIScript exists.
	/// </summary>
	public battleGUIScript battleGUI;

	// Use this for initialization
	public virtual void Start () {
		// The first instance claims the static slot and is marked to survive scene changes. A
		// later instance removes its whole GameObject. The slot is filled only when Start runs, so
		// any code that reads monsterSpawn before then sees null.
		if (monsterSpawn == null) {
			DontDestroyOnLoad(gameObject);
			monsterSpawn = this;
		} 
		else if (monsterSpawn != this) {
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Polls every frame while no reference is held. Unity compares a destroyed object equal to
		// null, so a battleGUIScript lost on a scene change is looked up again in the new scene.
		if (battleGUI == null)
		{
			var go = GameObject.FindWithTag("guiTag");
			if (go != null)
			{
				// Looks up the component by its type name as a string and casts it. If the tagged
				// object has no such component, the result is null and the search runs again next
				// frame.
				battleGUI = (battleGUIScript)go.GetComponent("battleGUIScript");
				Debug.Log ("Is this running?");
			}
		}
	}
	
	/// <summary>
	/// Worked roll for pLVL 12: weightedValue is 4, rangeLow 2 and rangeHigh 3, so Random.Range
	/// returns a float from 6 to 7 inclusive, and Mathf.Round turns it into 6 or 7 (an exact 6.5
	/// rounds to the even 6). A 6 takes case 6 and a 7 falls to default. These numbers come out the
	/// same whether pLVL divides as an integer or a float, since 12 divides evenly by 3 and by 4.
	/// </summary>
	public virtual void SpawnRandomMonster (object idNum) {
		weightedValue = (gameControlScript.control.pLVL)/3;
		float rangeLow = ((gameControlScript.control.pLVL)/4)-1;
		float rangeHigh = ((gameControlScript.control.pLVL)/4);
		// The float range is always exactly one unit wide, because rangeHigh is rangeLow plus one.
		// The weighted offset shifts both ends by the same amount.
		randomMonsterTier = Mathf.Round (Random.Range (rangeLow + weightedValue, rangeHigh + weightedValue));
		// The tier goes to battleGUI before the switch, so the GUI receives the rolled value even
		// when it falls to default.
		battleGUI.tier = randomMonsterTier;
		
		// Cases 1 to 6 hold fixed stat rows, and any other roll, such as 0, a negative or anything
		// above 6, takes default. From pLVL 24 upward (weightedValue 8, range 13 to 14), every
		// roll lands in default.
		switch ((int)randomMonsterTier) {
			case 1:
				// Each row index is converted again from the object argument. Convert.ToInt32
				// turns null into 0 and throws for a value it cannot convert, and the row must
				// already exist in monsterArray with at least ten columns.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=3;
				// In every case of both methods, columns 2 and 3 get the same number, column 7
				// gets 0, column 8 gets 1 and column 9 gets the rolled tier.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=25;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=25;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=5;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=3;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;				
			break;

			case 2:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=2;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=4;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=40;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=40;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=6;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=6;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=2;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;				
			break;

			case 3:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=3;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=5;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=60;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=60;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=9;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=6;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=3;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;				
			break;
			
			case 4:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=4;
				// From tier 4 on, column 1 grows by 5 per tier (10, 15, 20). Tiers 1 to 3 step by
				// 1 (3, 4, 5).
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=10;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=80;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=80;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=10;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=12;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=7;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;				
			break;
						
			case 5:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=5;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=15;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=100;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=100;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=14;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=5;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=14;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;				
			break;
			
			case 6:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=6;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=20;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=150;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=150;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=23;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=12;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=18;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;				
			break;
			
			default:
				// This is the fallback row for every tier outside 1 to 6. Column 0 is 0 here,
				// while cases 1 to 6 set it to the tier number.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=2;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=20;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=20;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=4;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=4;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=2;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				// Even here, column 9 records the rolled number, such as 7 in the pLVL 12 example,
				// so it can lie outside 1 to 6 even though the other columns hold the fallback
				// stats.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomMonsterTier;	
			break;
		}		
	}
	
	/// <summary>
	/// Rolls the same way as SpawnRandomMonster, except the range ends divide the level by 6
	/// instead of 4, so for a non-negative level the boss range never starts higher than the
	/// ordinary one. For pLVL 12: weightedValue 4, rangeLow 1 and rangeHigh 2, so the float roll
	/// runs from 5 to 6 and rounds to 5 or 6, taking case 5 or case 6.
	/// </summary>
	public virtual void SpawnBossMonster (object idNum) {
		weightedValue = (gameControlScript.control.pLVL)/3;
		float rangeLow = ((gameControlScript.control.pLVL)/6)-1;
		float rangeHigh = ((gameControlScript.control.pLVL)/6);
		// The result is stored in randomBossTier, while weightedValue is shared and overwritten by
		// whichever spawn method ran last.
		randomBossTier = Mathf.Round (Random.Range (rangeLow + weightedValue, rangeHigh + weightedValue));
		battleGUI.tier = randomBossTier;
		
		// From pLVL 30 upward (weightedValue 10, range 14 to 15), every boss roll lands in
		// default.
		switch ((int)randomBossTier) {
			case 1:
				// Boss rows use the same ten columns that SpawnRandomMonster writes, so a call
				// replaces whatever monster was already in that row.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=10;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=50;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=100;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=100;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=14;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=10;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=4;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;				
			break;

			case 2:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=20;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=100;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=150;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=150;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=11;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=14;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=14;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;				
			break;

			case 3:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=30;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=150;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=200;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=200;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=18;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=12;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=16;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;		
			break;
			
			case 4:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=40;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=200;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=250;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=250;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=22;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=15;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=12;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;				
			break;
						
			case 5:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=50;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=250;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=300;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=300;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=30;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=35;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=22;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;				
			break;
			
			case 6:
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=60;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=300;
				// Tier 6 jumps columns 2 and 3 from 300 to 1000, while column 1 still grows by 50
				// per tier.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=1000;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=1000;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=30;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=20;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=40;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;				
			break;
			
			default:
				// This is the fallback boss row for any tier outside 1 to 6, and column 9 still
				// records the out-of-range roll.
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][0]=5;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][1]=25;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][2]=30;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][3]=30;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][4]=8;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][5]=12;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][6]=5;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][7]=0;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][8]=1;
				gameControlScript.control.monsterArray[System.Convert.ToInt32(idNum)][9]=(int)randomBossTier;	
			break;
		}		
	}
}
