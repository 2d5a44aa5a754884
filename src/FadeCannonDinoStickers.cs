using UnityEngine;

/// <summary>
/// The picked dinos' stickers by the cannon: their sprites fade in while showStickers is true and
/// out while it is false.
/// </summary>
public class FadeCannonDinoStickers : MonoBehaviour {

	public bool showStickers;

	void Update () {
		for (int i = 0; i < transform.childCount; i++) {
			SpriteRenderer sticker = transform.GetChild (i).GetComponent<SpriteRenderer> ();
			if (sticker != null) {
				Color c = sticker.color;
				c.a = Mathf.Clamp01 (c.a + (showStickers ? 2f : -2f) * Time.deltaTime);
				sticker.color = c;
			}
		}
	}
}
