using UnityEngine;
using UnityEngine.UI;

public class ChangeValue : MonoBehaviour {

    public Text text; // Texto asignado al slider que se quiere modificar
    public int type; // De que tipo se quiere el dato

    void Update () {
        ChangeData();
    }

    /// <summary>
    /// The slider value is shown with default formatting on every frame; type does not change the
    /// output.
    /// </summary>
    public void ChangeData()
    {
        text.text = GetComponent<Slider>().value.ToString();

        switch (type)
        {
            case 1: // Int
                break;
            case 2: // Float
                break;
            case 3: // double
                break;
            default:
                break;
        }
    }
}
