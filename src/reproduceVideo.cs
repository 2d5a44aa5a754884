/*
 * Plays a sprite sequence on a UI Image as an intro. It fades the image in from black, steps
 * through frames at frameSpeed per second, then fades the alpha out and loads the "Start" scene. A
 * mouse press at any moment jumps straight to that scene.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
public class reproduceVideo : MonoBehaviour
{
    public Sprite[] frames;
    public float frameSpeed;
    private float timer;
    private int i;
    private float alpha;
    public float fadeOutSpeed;
    private float fadeInV;
    public float fadeInSpeed;
    private bool startVideo;
    private bool stopVideo;

    // Use this for initialization
    void Start()
    {
        startVideo = false;
        stopVideo = false;
        fadeInV = 0;
        alpha = 1;
        timer = 0;
        i = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            stopVideo = true;
        }

        if (stopVideo)
        {
            GetComponent<Image>().sprite = frames[0];
            GetComponent<Image>().color = new Color(1, 1, 1, 0);
            SceneManager.LoadScene("Start");
        }
        else if (startVideo)
        {
            // Playback ends once i reaches the last index. switchFrame increments i before
            // assigning, so the first frame shown is the sprite the Image starts with.
            if (i >= frames.Length - 1)
            {
                fadeOut();
            }
            else
            {
                switchFrame();
            }
        }
        else
        {
            fadeIn();
        }
    }

    void switchFrame()
    {
        timer += Time.deltaTime;

        // Example: frameSpeed 12 advances one frame every 1/12 s, about 0.083 s. Resetting the
        // timer to 0 drops any overshoot.
        if (timer >= 1 / frameSpeed)
        {
            timer = 0;
            i++;
            GetComponent<Image>().sprite = frames[i];
        }
    }

    void fadeIn()
    {
        // A fadeInSpeed of 0 or less skips the fade and starts the frames at once.
        if (fadeInSpeed <= 0)
        {
            startVideo = true;
        }
        else
        {
            fadeInV += Time.deltaTime * fadeInSpeed;

            if (fadeInV < 1)
            {
                GetComponent<Image>().color = new Color(fadeInV, fadeInV, fadeInV);
            }
            else
            {
                fadeInV = 1;
                GetComponent<Image>().color = new Color(fadeInV, fadeInV, fadeInV);
                startVideo = true;
            }
        }
    }
    void fadeOut()
    {
        // A fadeOutSpeed of 0 or less deactivates the object without loading any scene.
        if (fadeOutSpeed <= 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            alpha -= Time.deltaTime * fadeOutSpeed;

            if (alpha > 0)
            {
                GetComponent<Image>().color = new Color(1, 1, 1, alpha);
            }
            else
            {
                alpha = 0;
                GetComponent<Image>().color = new Color(1, 1, 1, alpha);
                SceneManager.LoadScene("Start");
            }
        }
    }
}
