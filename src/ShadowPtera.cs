/*
 * Scrolls this object sideways at velocidad units per second and jumps it back to inicio once it
 * passes fin.
 */
using UnityEngine;

public class ShadowPtera : MonoBehaviour
{
    float x;
    public float velocidad;
    public float fin;
    public float inicio;
    public int tipe;

    // Update is called once per frame
    void Update()
    {
        // tipe 0 moves right and wraps when x reaches fin from below; 1 moves left and wraps from
        // above; any other value leaves it still.
        if(tipe == 0)
        {
            transform.Translate(new Vector2(velocidad * 1, 0) * Time.deltaTime);
            x = transform.position.x;
            if (x >= fin)
            {
                transform.position = new Vector2(inicio, transform.position.y);
            }
        }
        if (tipe == 1)
        {
            transform.Translate(new Vector2(velocidad * -1, 0) * Time.deltaTime);
            x = transform.position.x;
            if (x <= fin)
            {
                transform.position = new Vector2(inicio, transform.position.y);
            }
        }
    }
}
