using UnityEngine;
using UnityEngine.UI;

public class ItemFire : MonoBehaviour {

    private Object item;
    private Rigidbody2D rb;
    private int contador = 2;
    private Vector2 pos;
    private Vector2 direccion;
    private float nextTime;
    float x;
    float y;

    int flag;
    int flag2 = 0;

	// Use this for initialization
	void Start () {
        // This switches off collisions between layers 8 and 9 for the whole Physics2D world, not
        // just this object.
        Physics2D.IgnoreLayerCollision(8, 9, true);
        x = GameObject.FindGameObjectWithTag("Enemy").transform.position.x;
        y = GameObject.FindGameObjectWithTag("Enemy").transform.position.y;
        // The impulse points back toward the origin from the Enemy's quadrant. The integer
        // Random.Range excludes its max, so each axis gets -10..-1 or 0..9. If either coordinate
        // is exactly 0, no branch matches and the impulse is zero.
        if (x > 0 && y > 0)
        {
            direccion = new Vector2(Random.Range(-10, 0), Random.Range(-10, 0));
        }

        if (x > 0 && y < 0)
        {
            direccion = new Vector2(Random.Range(-10, 0), Random.Range(0, 10));
        }

        if (x < 0 && y < 0)
        {
            direccion = new Vector2(Random.Range(0, 10), Random.Range(0, 10));
        }

        if (x < 0 && y > 0)
        {
            direccion = new Vector2(Random.Range(0, 10), Random.Range(-10, 0));
        }
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(direccion, ForceMode2D.Impulse);
    }


    // Update is called once per frame
    void Update () {
        // Runs while flag2 is 0. nextTime starts at 0, so the first tick is immediate and the
        // second, 7 s later, brings contador from 2 to 0 and destroys the object.
        if (flag2 == 0 && Time.time > nextTime)
        {
            contador = contador - 1;
            nextTime = Time.time + 7;
            if (contador <= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Spawns one copy of prefab at the Enemy's current position.
    /// </summary>
    public void crearItem(GameObject prefab)
    {
        for (int i = 0; i < 1; i++)
        {
           pos = GameObject.FindGameObjectWithTag("Enemy").transform.position;
           Instantiate(prefab, pos, Quaternion.identity);
        }
    }
}
