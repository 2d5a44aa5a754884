/*
 * On start, sets a scrollbar's size from porcentaje divided by 100, 12 or 60, depending on tipo.
 * For example, tipo 2 with 6 gives 0.5.
 */
using UnityEngine.UI;
using UnityEngine;

public class barras_Cannons : MonoBehaviour {

    public Scrollbar Barra;
    public float porcentaje;

    public int tipo;

    void Start()
    {
        if (tipo == 1)
        {
            Barra.size = porcentaje / 100f;
        }
        if (tipo == 2)
        {
            Barra.size = porcentaje / 12;
        }
        if (tipo == 3)
        {
            Barra.size = porcentaje / 60f;
        }
    }
}
