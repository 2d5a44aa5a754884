using UnityEngine;

/// <summary>
/// Each release of the left mouse button drives the tutorial panel given by panelNumber; clicks
/// count from scene start, and any other number does nothing.
/// </summary>
public class DeactivateTutorialPanel : MonoBehaviour {

    public int panelNumber;

    private int clicCounter;
	// Use this for initialization
	void Start () {
        clicCounter = 0;
	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetMouseButtonUp(0))
        {
            clicCounter++;
            switch (panelNumber)
            {
                case 2:
                    // Panel 2 resumes play and spawns a cannonball on the first release.
                    GameObject.Find("GameManager").GetComponent<DinoWinLose>().SetGameOver(false);
                    GameObject.Find("Cannon").GetComponent<CannonScript>().createBall();
                    gameObject.SetActive(false);
                    break;
                case 3:
                    if(clicCounter > 1) // El primero es para hacer la animación de la manita disparando, el segundo es para desactivar el panel
                    {
                        GameObject.Find("GameManager").GetComponent<DinoWinLose>().SetGameOver(false);
                        gameObject.SetActive(false);
                    }
                    break;
                case 4:
                    if (clicCounter > 1) // El primero es para hacer la animación de la manita disparando, el segundo es para desactivar el panel
                    {
                        GameObject.Find("GameManager").GetComponent<DinoWinLose>().SetGameOver(false);
                        // Panel 4 stays active; TutorialComplete only stores the Tutorial pref.
                        GameObject.Find("GameManager").GetComponent<Tutorial>().TutorialComplete();
                    }
                    break;
                default:
                    break;
            }
        }
	}
}
