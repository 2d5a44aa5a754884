using UnityEngine;

/// <summary>
/// The dino information panel. Its child 15 is the use/remove button.
/// </summary>
public class InforDinos : MonoBehaviour {

	// The variant that the next SeleccionDinos.Select() adds or removes.
	public int dinoSelect;
}
