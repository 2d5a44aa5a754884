/*
 * Scrolls an aurora sprite left, wrapping it from x −53 to x 90.5. Its alpha swings between 0 and
 * 1 at 0.1 per second. flag picks which renderer receives that alpha: its own in phase 0, its
 * first child's in phase 1.
 */
using UnityEngine;

public class MoveAurora : MonoBehaviour {

    float x;
    float alpha;
    int capa;
    int band;
    int band2;
    int cont;
    int flag;
    public SpriteRenderer sprite;

	// Use this for initialization
	void Start () {
        flag = 0;
        band = 1;
        alpha = 1;
        cont = 0;
        band2 = 1;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(new Vector2(-1, 0) * Time.deltaTime);
        x = transform.position.x;
        if(x <= -53f)
        {
            transform.position = new Vector2(90.5f, 7.2f);
        }
       switch(flag){
      
        case 0:
            cambiarAlpha();
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
            // Starting at alpha 1, the fade down to 0 makes cont 1 and the fade back up to 1 makes
            // it 2. So each renderer gets one full fade-out and fade-in, about 20 s, before
            // handing over. The renderer not being driven keeps its last color.
            if (cont == 2)
            {
                flag = 1;
            }
            break;
        case 1:
            cambiarAlpha();
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
            if (cont == 0)
            {
                flag = 0;
            }
            
            break;
        default:
            break;


        }

        
	}

    void cambiarAlpha()
    {
        // Each reversal at 0 or 1 counts once through sumaResta. The alpha may overshoot by one
        // frame's step.
        if(alpha <= 0 && band == 1)
        {
            band = 0;
            sumaResta();
            
        }
        if(alpha >= 1 && band == 0)
        {
            band = 1;
            sumaResta();
           
        }
        if(band == 1)
        {
            alpha -= Time.deltaTime * .1f;
        }
        else
        {
            alpha += Time.deltaTime * .1f;
        }
    }

    /// <summary>
    /// Counts up in phase 0 and down in phase 1, so cont returns to 0 exactly when phase 1 has done
    /// its two reversals.
    /// </summary>
    void sumaResta()
    {
        if(flag == 0)
        {
            cont++;
        }
        if(flag == 1)
        {
            cont--;
        }
    }

}
