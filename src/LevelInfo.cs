/*
 * Shows the saved level as a label on the attached Text, then fades it out. Start writes the label
 * and starts Wait, which sets fade after two seconds. From then on Update eases the text colour
 * toward transparent white each frame, and turns the Text off once the colour equals that target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelInfo : MonoBehaviour {
    //read level from player prefs and adjust the text
    int level;
    bool fade = false;
    Color target;
    Color temp;
	
	void Start () {
        target = new Color(1f, 1f, 1f, 0f);
        StartCoroutine(Wait());

        // Without a saved Level key, the label shows the first level.
        if (PlayerPrefs.HasKey("Level")){
            level = PlayerPrefs.GetInt("Level");
            // Five levels per world: level=7 gives 2-2; level=10 leaves remainder 0, shown as 5-2.
            int world = Mathf.FloorToInt(level / 5) + 1;
            if (Mathf.Round(level % 5)==0) {
                this.GetComponent<Text>().text = "Level 5-" + (world-1);
            }else
                this.GetComponent<Text>().text = "Level " +  Mathf.Round(level % 5) + "-" + world;
        }else
            this.GetComponent<Text>().text = "Level 1 - 1";
     

        

	}
	
	void Update () {
        temp = this.GetComponent<Text>().color;
        if (fade){
            if(temp != target){
                // Each frame covers a Time.deltaTime*3 share of the remaining gap, so the fade
                // slows as it nears the target.
                this.GetComponent<Text>().color = Color.Lerp(temp, target, Time.deltaTime * 3f);
            }else
                this.GetComponent<Text>().enabled=false;
        }

	}

    IEnumerator Wait() {
        yield return new WaitForSeconds(2);
        fade = true;
    }
}
