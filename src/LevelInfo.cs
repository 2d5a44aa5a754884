using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelInfo : MonoBehaviour {
    //read level from player prefs and adjust the text
    int l;
    bool fade = false;
    Color target;
    Color temp;
	
	void Start () {
        target = new Color(1f, 1f, 1f, 0f);
        StartCoroutine(Wait());

        if (PlayerPrefs.HasKey("Level")){
            l = PlayerPrefs.GetInt("Level");
            // Five levels per world: l=7 gives 2-2; l=10 leaves remainder 0, shown as 5-2.
            int lev = Mathf.FloorToInt(l / 5) + 1;
            if (Mathf.Round(l % 5)==0) {
                this.GetComponent<Text>().text = "Level 5-" + (lev-1);
            }else
                this.GetComponent<Text>().text = "Level " +  Mathf.Round(l % 5) + "-" + lev;
        }else
            this.GetComponent<Text>().text = "Level 1 - 1";
     

        

	}
	
	void Update () {
        temp = this.GetComponent<Text>().color;
        if (fade){
            // Unity's Color equality is approximate, so the slowing lerp eventually matches and
            // the text gets disabled.
            if(temp != target){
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
