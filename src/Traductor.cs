using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives a word in the language of PlayerPrefs "Language": 0 English, 1 Spanish, 2 Portuguese. A
/// word it doesn't know comes back unchanged.
/// </summary>
public class Traductor : MonoBehaviour {

	static readonly Dictionary<string, string[]> palabras = new Dictionary<string, string[]> {
		{ "Ready", new string[] { "Ready", "Preparados", "Preparar" } },
		{ "Set", new string[] { "Set", "Listos", "Apontar" } },
		{ "Go", new string[] { "Go", "¡Ya!", "Fogo!" } },
		{ "use", new string[] { "use", "usar", "usar" } },
		{ "remove", new string[] { "remove", "quitar", "remover" } }
	};

	public string Traduce (string word) {
		int language = PlayerPrefs.GetInt ("Language");
		string[] row;
		if (word == null || !palabras.TryGetValue (word, out row) || language < 0 || language >= row.Length) {
			return word;
		}
		return row [language];
	}

	/// <summary>
	/// For the settings' language buttons; updateTexts.updateWords then translates the screen again.
	/// </summary>
	public void ChangeLanguage (int language) {
		PlayerPrefs.SetInt ("Language", language);
	}
}
