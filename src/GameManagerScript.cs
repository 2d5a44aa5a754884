/*
 * On scene start, stores the loaded level's name under Actual_Level, zeroes three per-level
 * PlayerPrefs counters and disables 2D collisions between two layer pairs.
 */
using UnityEngine; 

public class GameManagerScript : MonoBehaviour 
{
	public int tipeBoss;
	public GameObject CannonPrefb;

	void Start () 
	{
		string actualLvl = Application.loadedLevelName;
		PlayerPrefs.SetString ("Actual_Level", actualLvl);
		initializeGamePlay ();
		Physics2D.IgnoreLayerCollision(8,9);
		Physics2D.IgnoreLayerCollision(5,6);
	}

	private void initializeGamePlay ()
	{
		// Each level's shots alone decide the Pillow and Heavy achievements.
		PlayerPrefs.SetInt ("dinoLight", 0);
		PlayerPrefs.SetInt ("dinoHeavy", 0);
		PlayerPrefs.SetInt ("Destroy", 0);
	}

}
