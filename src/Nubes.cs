using UnityEngine;

public class Nubes : MonoBehaviour
{
    float x;
    public float velocidad;
    public float fin;
    public float inicio;
    public int capa;

    public SpriteRenderer sprite;

    // Start is called before the first frame update
    void Start()
    {
        sprite.sortingOrder = capa;
    }

    // Update is called once per frame
    void Update()
    {
        
            // Moves left at velocidad units per second and jumps back to inicio once x is at or
            // below fin, so inicio must lie right of fin.
            transform.Translate(new Vector2(velocidad * -1, 0) * Time.deltaTime);
            x = transform.position.x;
            if (x <= fin)
            {
                transform.position = new Vector2(inicio, transform.position.y);
            }
        

    }
}
