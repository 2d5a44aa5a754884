/*
 * Runs a creature-selection screen. On load it waits, fetches the shared Dinnos roster, turns on a
 * button slot for each unlocked creature, and draws each slot's sticker from the variant saved in
 * PlayerPrefs. UpdateDino stores a chosen variant per creature and redraws it. Select adds or
 * removes the current variant from Dinnos.ListSelectedD and enables the start button only when
 * exactly topNum picks are made. Creature ids are grouped the same way in UpdateDino, ListDinos
 * and ChangeSelectImage, and each group shares one PlayerPrefs key and one DinosList child, so a
 * new id must be added to all three and to ChangeSticker. Update and ChangeColor make the counter
 * blink until the selection is complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Select reads a traduceme component from this same GameObject, so that component must sit beside
/// this script.
/// </summary>
public class SeleccionDinos : MonoBehaviour
{
	/// <summary>
	/// Parent of the creature slots; children 0 to 14 are used. Each slot needs an Image
	/// background, a Button, and a first child whose Image shows the sticker.
	/// </summary>
	public GameObject DinosList;

	/// <summary>
	/// Background for an unlocked slot whose current variant is not picked; ChangeSelectImage swaps
	/// it with selected.
	/// </summary>
	public Sprite available;

	public Sprite selected;

	/// <summary>
	/// Holds dinoSelect, the variant id that Select toggles. The Text on the first child of its
	/// child 15 is relabelled by Select.
	/// </summary>
	public InforDinos infd;

	/// <summary>
	/// Stickers and StickersG are read with the same index in ChangeSticker, so they must stay in
	/// step. The highest index read is 67, so both need at least 68 entries.
	/// </summary>
	public List<Sprite> Stickers;

	public List<Sprite> StickersG;

	/// <summary>
	/// Indexed by creature in ChangeSticker, with indices 0 to 14 used. These differ from the
	/// DinosList child indices: Pachy ids use child 5 but DinoImage[10].
	/// </summary>
	public List<Image> DinoImage;

	/// <summary>
	/// CheckDinos replaces this with the component on the object named "Dinnos". ListSelectedD
	/// holds variant ids, not creature groups.
	/// </summary>
	public Dinnos dinnos;

	public Text noDinos;

	/// <summary>
	/// CheckDinos sets this to 3, overwriting any inspector value, and Select compares the pick
	/// count against it.
	/// </summary>
	public int topNum;

	public Button buttonStart;

	/// <summary>
	/// True only while the pick count exactly equals topNum.
	/// </summary>
	public bool selComplete;

	public GameObject Canvas;

	/// <summary>
	/// Alternates between 0 and 1 so that each ChangeColor run flips the counter between yellow and
	/// white.
	/// </summary>
	private int band;

	/// <summary>
	/// Is 1 while a ChangeColor run is waiting, which keeps Update from starting a new one every
	/// frame.
	/// </summary>
	private int flag;

	/// <summary>
	/// Is 1 while the selection is complete, which stops the blinking.
	/// </summary>
	private int flag2;

	private void Start()
	{
		// WaitForSeconds uses scaled time, so a timeScale of 0 left over from an earlier scene
		// would stall both coroutines forever.
		Time.timeScale = 1f;
		// The roster is only read after a two-second delay. Until then dinnos is whatever the
		// inspector set, so UpdateDino or Select called earlier use that value.
		StartCoroutine(this.CheckDinos());
		this.Canvas = GameObject.Find("Canvas");
	}

	private void Update()
	{
		// StartCoroutine runs ChangeColor up to its first yield at once, and that part sets flag
		// to 1. So at most one blink run is ever pending.
		if (this.flag == 0 && this.flag2 == 0)
		{
			StartCoroutine(this.ChangeColor());
		}
	}

	/// <summary>
	/// Takes a variant id and keeps the selection on that creature while switching its variant.
	/// Example: TrikeSelect holds 0 and 0 is in ListSelectedD; UpdateDino(15) removes 0 and adds
	/// 15, so the count stays the same. If the stored variant is not selected, d is not added
	/// either.
	/// </summary>
	public void UpdateDino(int d)
	{
		int previous = 0;
		string key = string.Empty;
		// An id outside every case leaves key empty. PlayerPrefs then reads and writes under the
		// empty key, and ChangeSticker matches no case, so no sprite changes.
		switch (d)
		{
		case 0:
		case 15:
		case 22:
		case 23:
			key = "TrikeSelect";
			break;
		case 1:
		case 26:
		case 27:
		case 28:
			key = "PachySelect";
			break;
		case 2:
		case 24:
		case 25:
			key = "DiloSelect";
			break;
		case 3:
		case 21:
			key = "PteroSelect";
			break;
		case 4:
		case 8:
		case 9:
			key = "BrontoSelect";
			break;
		case 5:
		case 40:
		case 41:
		case 42:
			key = "CompiSelect";
			break;
		case 6:
		case 10:
		case 11:
			key = "ParaSelect";
			break;
		case 7:
		case 12:
		case 13:
		case 14:
			key = "VeloSelect";
			break;
		case 17:
		case 18:
		case 19:
		case 20:
			key = "GalliSelect";
			break;
		case 29:
		case 46:
		case 47:
		case 48:
			key = "EstegoSelect";
			break;
		case 30:
		case 34:
		case 35:
			key = "DodoSelect";
			break;
		case 16:
		case 31:
		case 45:
			key = "AnkySelect";
			break;
		case 32:
		case 33:
		case 43:
		case 44:
			key = "ProtoSelect";
			break;
		case 36:
		case 37:
		case 38:
		case 39:
			key = "CoeloSelect";
			break;
		case 49:
		case 50:
		case 51:
			key = "ArcheSelect";
			break;
		}
		// The first choice for a creature finds no key, so there is nothing to swap.
		if (PlayerPrefs.HasKey(key))
		{
			previous = PlayerPrefs.GetInt(key);
			if (this.dinnos.ListSelectedD.Contains(previous))
			{
				this.dinnos.ListSelectedD.Remove(previous);
				// The new id goes to the end of the list. When previous equals d, the only effect
				// is that the entry moves to the end.
				this.dinnos.ListSelectedD.Add(d);
			}
		}
		// The save happens after the swap because the swap needs the old stored id. Writing first
		// would make previous equal d, and the old pick would stay in the list.
		PlayerPrefs.SetInt(key, d);
		// Select acts on this id next, so the toggle applies to the variant just shown.
		this.infd.dinoSelect = d;
		this.ChangeSticker(d);
	}

	/// <summary>
	/// For each id in ListAvailableD it finds the creature's slot, sets the slot background to
	/// available, enables its button and draws a sticker. Slots with no available id keep whatever
	/// state the scene gave them.
	/// </summary>
	private void ListDinos()
	{
		// Starts at 0, and any id with no case keeps the last value (see the note below the
		// switch).
		int variant = 0;
		for (int i = 0; i < this.dinnos.ListAvailableD.Count; i++)
		{
			switch (this.dinnos.ListAvailableD[i])
			{
			case 0:
			case 15:
			case 22:
			case 23:
				// A stored variant overrides the id being looped over. The stored value is not
				// checked against ListAvailableD.
				if (PlayerPrefs.HasKey("TrikeSelect"))
				{
					variant = PlayerPrefs.GetInt("TrikeSelect");
				}
				else
				{
					// Without a stored key, each available variant of a creature draws its own
					// sticker in turn, so the last one in the list wins. Example: ListAvailableD
					// [0, 15] with no TrikeSelect draws Stickers[0] and then Stickers[1].
					variant = this.dinnos.ListAvailableD[i];
				}
				// Sets the background to available even for a variant picked before. This does not
				// clash, because CheckDinos clears ListSelectedD before calling here.
				this.DinosList.transform.GetChild(0).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(0).GetComponent<Button>().enabled = true;
				break;
			case 1:
			case 26:
			case 27:
			case 28:
				if (PlayerPrefs.HasKey("PachySelect"))
				{
					variant = PlayerPrefs.GetInt("PachySelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(5).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(5).GetComponent<Button>().enabled = true;
				break;
			case 2:
			case 24:
			case 25:
				if (PlayerPrefs.HasKey("DiloSelect"))
				{
					variant = PlayerPrefs.GetInt("DiloSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(13).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(13).GetComponent<Button>().enabled = true;
				break;
			case 3:
			case 21:
				if (PlayerPrefs.HasKey("PteroSelect"))
				{
					variant = PlayerPrefs.GetInt("PteroSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(12).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(12).GetComponent<Button>().enabled = true;
				break;
			case 4:
			case 8:
			case 9:
				if (PlayerPrefs.HasKey("BrontoSelect"))
				{
					variant = PlayerPrefs.GetInt("BrontoSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(1).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(1).GetComponent<Button>().enabled = true;
				break;
			case 5:
			case 40:
			case 41:
			case 42:
				if (PlayerPrefs.HasKey("CompiSelect"))
				{
					variant = PlayerPrefs.GetInt("CompiSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(14).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(14).GetComponent<Button>().enabled = true;
				break;
			case 6:
			case 10:
			case 11:
				if (PlayerPrefs.HasKey("ParaSelect"))
				{
					variant = PlayerPrefs.GetInt("ParaSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(10).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(10).GetComponent<Button>().enabled = true;
				break;
			case 7:
			case 12:
			case 13:
			case 14:
				if (PlayerPrefs.HasKey("VeloSelect"))
				{
					variant = PlayerPrefs.GetInt("VeloSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(11).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(11).GetComponent<Button>().enabled = true;
				break;
			case 17:
			case 18:
			case 19:
			case 20:
				if (PlayerPrefs.HasKey("GalliSelect"))
				{
					variant = PlayerPrefs.GetInt("GalliSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(4).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(4).GetComponent<Button>().enabled = true;
				break;
			case 29:
			case 46:
			case 47:
			case 48:
				if (PlayerPrefs.HasKey("EstegoSelect"))
				{
					variant = PlayerPrefs.GetInt("EstegoSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(8).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(8).GetComponent<Button>().enabled = true;
				break;
			case 30:
			case 34:
			case 35:
				if (PlayerPrefs.HasKey("DodoSelect"))
				{
					variant = PlayerPrefs.GetInt("DodoSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(3).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(3).GetComponent<Button>().enabled = true;
				break;
			case 16:
			case 31:
			case 45:
				if (PlayerPrefs.HasKey("AnkySelect"))
				{
					variant = PlayerPrefs.GetInt("AnkySelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(7).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(7).GetComponent<Button>().enabled = true;
				break;
			case 32:
			case 33:
			case 43:
			case 44:
				if (PlayerPrefs.HasKey("ProtoSelect"))
				{
					variant = PlayerPrefs.GetInt("ProtoSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(6).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(6).GetComponent<Button>().enabled = true;
				break;
			case 36:
			case 37:
			case 38:
			case 39:
				if (PlayerPrefs.HasKey("CoeloSelect"))
				{
					variant = PlayerPrefs.GetInt("CoeloSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(2).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(2).GetComponent<Button>().enabled = true;
				break;
			case 49:
			case 50:
			case 51:
				if (PlayerPrefs.HasKey("ArcheSelect"))
				{
					variant = PlayerPrefs.GetInt("ArcheSelect");
				}
				else
				{
					variant = this.dinnos.ListAvailableD[i];
				}
				this.DinosList.transform.GetChild(9).GetComponent<Image>().sprite = this.available;
				this.DinosList.transform.GetChild(9).GetComponent<Button>().enabled = true;
				break;
			}
			// variant keeps its value from the last matched case. An id matching no case therefore
			// redraws the previous creature's sticker, or id 0 on the first pass.
			this.ChangeSticker(variant);
		}
	}

	/// <summary>
	/// Maps one variant id to three things: its slot child, a sticker index k read from both
	/// Stickers and StickersG, and a DinoImage index. Example: id 8 goes to child 1, Stickers[4]
	/// and DinoImage[3]. Id 9 uses the same slot with index 5. An id with no case changes nothing.
	/// </summary>
	private void ChangeSticker(int dino)
	{
		switch (dino)
		{
		case 0:
			this.DinosList.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = this.Stickers[0];
			this.DinoImage[0].sprite = this.StickersG[0];
			break;
		case 1:
			this.DinosList.transform.GetChild(5).GetChild(0).GetComponent<Image>().sprite = this.Stickers[21];
			this.DinoImage[10].sprite = this.StickersG[21];
			break;
		case 2:
			this.DinosList.transform.GetChild(13).GetChild(0).GetComponent<Image>().sprite = this.Stickers[17];
			this.DinoImage[6].sprite = this.StickersG[17];
			break;
		case 3:
			this.DinosList.transform.GetChild(12).GetChild(0).GetComponent<Image>().sprite = this.Stickers[52];
			this.DinoImage[13].sprite = this.StickersG[52];
			break;
		case 4:
			this.DinosList.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = this.Stickers[7];
			this.DinoImage[3].sprite = this.StickersG[7];
			break;
		case 5:
			this.DinosList.transform.GetChild(14).GetChild(0).GetComponent<Image>().sprite = this.Stickers[28];
			this.DinoImage[5].sprite = this.StickersG[28];
			break;
		case 6:
			this.DinosList.transform.GetChild(10).GetChild(0).GetComponent<Image>().sprite = this.Stickers[50];
			this.DinoImage[11].sprite = this.StickersG[50];
			break;
		case 7:
			this.DinosList.transform.GetChild(11).GetChild(0).GetComponent<Image>().sprite = this.Stickers[32];
			this.DinoImage[14].sprite = this.StickersG[32];
			break;
		case 8:
			this.DinosList.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = this.Stickers[4];
			this.DinoImage[3].sprite = this.StickersG[4];
			break;
		case 9:
			this.DinosList.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = this.Stickers[5];
			this.DinoImage[3].sprite = this.StickersG[5];
			break;
		case 10:
			this.DinosList.transform.GetChild(10).GetChild(0).GetComponent<Image>().sprite = this.Stickers[51];
			this.DinoImage[11].sprite = this.StickersG[51];
			break;
		case 11:
			this.DinosList.transform.GetChild(10).GetChild(0).GetComponent<Image>().sprite = this.Stickers[49];
			this.DinoImage[11].sprite = this.StickersG[49];
			break;
		case 12:
			this.DinosList.transform.GetChild(11).GetChild(0).GetComponent<Image>().sprite = this.Stickers[33];
			this.DinoImage[14].sprite = this.StickersG[33];
			break;
		case 13:
			this.DinosList.transform.GetChild(11).GetChild(0).GetComponent<Image>().sprite = this.Stickers[31];
			this.DinoImage[14].sprite = this.StickersG[31];
			break;
		case 14:
			this.DinosList.transform.GetChild(11).GetChild(0).GetComponent<Image>().sprite = this.Stickers[34];
			this.DinoImage[14].sprite = this.StickersG[34];
			break;
		case 15:
			this.DinosList.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = this.Stickers[1];
			this.DinoImage[0].sprite = this.StickersG[1];
			break;
		case 16:
			this.DinosList.transform.GetChild(7).GetChild(0).GetComponent<Image>().sprite = this.Stickers[44];
			this.DinoImage[1].sprite = this.StickersG[44];
			break;
		case 17:
			this.DinosList.transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite = this.Stickers[9];
			this.DinoImage[9].sprite = this.StickersG[9];
			break;
		case 18:
			this.DinosList.transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite = this.Stickers[10];
			this.DinoImage[9].sprite = this.StickersG[10];
			break;
		case 19:
			this.DinosList.transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite = this.Stickers[8];
			this.DinoImage[9].sprite = this.StickersG[8];
			break;
		case 20:
			this.DinosList.transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite = this.Stickers[11];
			this.DinoImage[9].sprite = this.StickersG[11];
			break;
		case 21:
			this.DinosList.transform.GetChild(12).GetChild(0).GetComponent<Image>().sprite = this.Stickers[53];
			this.DinoImage[13].sprite = this.StickersG[53];
			break;
		case 22:
			this.DinosList.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = this.Stickers[3];
			this.DinoImage[0].sprite = this.StickersG[3];
			break;
		case 23:
			this.DinosList.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = this.Stickers[2];
			this.DinoImage[0].sprite = this.StickersG[2];
			break;
		case 24:
			this.DinosList.transform.GetChild(13).GetChild(0).GetComponent<Image>().sprite = this.Stickers[18];
			this.DinoImage[6].sprite = this.StickersG[18];
			break;
		case 25:
			this.DinosList.transform.GetChild(13).GetChild(0).GetComponent<Image>().sprite = this.Stickers[16];
			this.DinoImage[6].sprite = this.StickersG[16];
			break;
		case 26:
			this.DinosList.transform.GetChild(5).GetChild(0).GetComponent<Image>().sprite = this.Stickers[22];
			this.DinoImage[10].sprite = this.StickersG[22];
			break;
		case 27:
			this.DinosList.transform.GetChild(5).GetChild(0).GetComponent<Image>().sprite = this.Stickers[20];
			this.DinoImage[10].sprite = this.StickersG[20];
			break;
		case 28:
			this.DinosList.transform.GetChild(5).GetChild(0).GetComponent<Image>().sprite = this.Stickers[23];
			this.DinoImage[10].sprite = this.StickersG[23];
			break;
		case 29:
			this.DinosList.transform.GetChild(8).GetChild(0).GetComponent<Image>().sprite = this.Stickers[12];
			this.DinoImage[8].sprite = this.StickersG[12];
			break;
		case 30:
			this.DinosList.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = this.Stickers[25];
			this.DinoImage[7].sprite = this.StickersG[25];
			break;
		case 31:
			this.DinosList.transform.GetChild(7).GetChild(0).GetComponent<Image>().sprite = this.Stickers[43];
			this.DinoImage[1].sprite = this.StickersG[43];
			break;
		case 32:
			this.DinosList.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = this.Stickers[45];
			this.DinoImage[12].sprite = this.StickersG[45];
			break;
		case 33:
			this.DinosList.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = this.Stickers[47];
			this.DinoImage[12].sprite = this.StickersG[47];
			break;
		case 34:
			this.DinosList.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = this.Stickers[24];
			this.DinoImage[7].sprite = this.StickersG[24];
			break;
		case 35:
			this.DinosList.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = this.Stickers[26];
			this.DinoImage[7].sprite = this.StickersG[26];
			break;
		case 36:
			this.DinosList.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = this.Stickers[39];
			this.DinoImage[4].sprite = this.StickersG[39];
			break;
		case 37:
			this.DinosList.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = this.Stickers[41];
			this.DinoImage[4].sprite = this.StickersG[41];
			break;
		case 38:
			this.DinosList.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = this.Stickers[40];
			this.DinoImage[4].sprite = this.StickersG[40];
			break;
		case 39:
			this.DinosList.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = this.Stickers[38];
			this.DinoImage[4].sprite = this.StickersG[38];
			break;
		case 40:
			this.DinosList.transform.GetChild(14).GetChild(0).GetComponent<Image>().sprite = this.Stickers[27];
			this.DinoImage[5].sprite = this.StickersG[27];
			break;
		case 41:
			this.DinosList.transform.GetChild(14).GetChild(0).GetComponent<Image>().sprite = this.Stickers[30];
			this.DinoImage[5].sprite = this.StickersG[30];
			break;
		case 42:
			this.DinosList.transform.GetChild(14).GetChild(0).GetComponent<Image>().sprite = this.Stickers[29];
			this.DinoImage[5].sprite = this.StickersG[29];
			break;
		case 43:
			this.DinosList.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = this.Stickers[46];
			this.DinoImage[12].sprite = this.StickersG[46];
			break;
		case 44:
			this.DinosList.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = this.Stickers[48];
			this.DinoImage[12].sprite = this.StickersG[48];
			break;
		case 45:
			this.DinosList.transform.GetChild(7).GetChild(0).GetComponent<Image>().sprite = this.Stickers[42];
			this.DinoImage[1].sprite = this.StickersG[42];
			break;
		case 46:
			this.DinosList.transform.GetChild(8).GetChild(0).GetComponent<Image>().sprite = this.Stickers[14];
			this.DinoImage[8].sprite = this.StickersG[14];
			break;
		case 47:
			this.DinosList.transform.GetChild(8).GetChild(0).GetComponent<Image>().sprite = this.Stickers[15];
			this.DinoImage[8].sprite = this.StickersG[15];
			break;
		case 48:
			this.DinosList.transform.GetChild(8).GetChild(0).GetComponent<Image>().sprite = this.Stickers[13];
			this.DinoImage[8].sprite = this.StickersG[13];
			break;
		case 49:
			this.DinosList.transform.GetChild(9).GetChild(0).GetComponent<Image>().sprite = this.Stickers[37];
			this.DinoImage[2].sprite = this.StickersG[37];
			break;
		case 50:
			this.DinosList.transform.GetChild(9).GetChild(0).GetComponent<Image>().sprite = this.Stickers[36];
			this.DinoImage[2].sprite = this.StickersG[36];
			break;
		case 51:
			this.DinosList.transform.GetChild(9).GetChild(0).GetComponent<Image>().sprite = this.Stickers[67];
			this.DinoImage[2].sprite = this.StickersG[67];
			break;
		}
	}

	/// <summary>
	/// Sets the slot background of the creature that owns variant i: selected when f is true,
	/// available otherwise. The groups match UpdateDino and ListDinos, so any variant of a creature
	/// marks the same slot.
	/// </summary>
	private void ChangeSelectImage(int i, bool f)
	{
		switch (i)
		{
		case 0:
		case 15:
		case 22:
		case 23:
			if (f)
			{
				this.DinosList.transform.GetChild(0).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(0).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 1:
		case 26:
		case 27:
		case 28:
			if (f)
			{
				this.DinosList.transform.GetChild(5).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(5).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 2:
		case 24:
		case 25:
			if (f)
			{
				this.DinosList.transform.GetChild(13).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(13).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 3:
		case 21:
			if (f)
			{
				this.DinosList.transform.GetChild(12).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(12).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 4:
		case 8:
		case 9:
			if (f)
			{
				this.DinosList.transform.GetChild(1).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(1).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 5:
		case 40:
		case 41:
		case 42:
			if (f)
			{
				this.DinosList.transform.GetChild(14).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(14).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 6:
		case 10:
		case 11:
			if (f)
			{
				this.DinosList.transform.GetChild(10).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(10).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 7:
		case 12:
		case 13:
		case 14:
			if (f)
			{
				this.DinosList.transform.GetChild(11).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(11).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 17:
		case 18:
		case 19:
		case 20:
			if (f)
			{
				this.DinosList.transform.GetChild(4).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(4).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 29:
		case 46:
		case 47:
		case 48:
			if (f)
			{
				this.DinosList.transform.GetChild(8).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(8).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 30:
		case 34:
		case 35:
			if (f)
			{
				this.DinosList.transform.GetChild(3).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(3).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 16:
		case 31:
		case 45:
			if (f)
			{
				this.DinosList.transform.GetChild(7).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(7).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 32:
		case 33:
		case 43:
		case 44:
			if (f)
			{
				this.DinosList.transform.GetChild(6).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(6).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 36:
		case 37:
		case 38:
		case 39:
			if (f)
			{
				this.DinosList.transform.GetChild(2).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(2).GetComponent<Image>().sprite = this.available;
			}
			break;
		case 49:
		case 50:
		case 51:
			if (f)
			{
				this.DinosList.transform.GetChild(9).GetComponent<Image>().sprite = this.selected;
			}
			else
			{
				this.DinosList.transform.GetChild(9).GetComponent<Image>().sprite = this.available;
			}
			break;
		}
	}

	/// <summary>
	/// Toggles infd.dinoSelect in ListSelectedD, then refreshes the label, the slot background, the
	/// counter and the start button. The membership check is by exact variant id, so two variants
	/// of one creature count as separate picks.
	/// </summary>
	public void Select()
	{
		if (this.dinnos.ListSelectedD.Contains(this.infd.dinoSelect))
		{
			this.dinnos.ListSelectedD.Remove(this.infd.dinoSelect);
			// The label shows the action the next press would take: "use" after a removal and
			// "remove" after an add. Each word is translated through traduceme.
			this.infd.gameObject.transform.GetChild(15).GetChild(0).GetComponent<Text>().text = GetComponent<traduceme>().UpdateThisWord("use");
			this.ChangeSelectImage(this.infd.dinoSelect, false);
		}
		else
		{
			this.dinnos.ListSelectedD.Add(this.infd.dinoSelect);
			this.infd.gameObject.transform.GetChild(15).GetChild(0).GetComponent<Text>().text = GetComponent<traduceme>().UpdateThisWord("remove");
			this.ChangeSelectImage(this.infd.dinoSelect, true);
		}
		// Refreshed on every press, so it always matches the list count.
		this.noDinos.text = this.dinnos.ListSelectedD.Count + "/" + this.topNum;
		// Only an exact match enables the start button, and nothing here limits the count. With
		// topNum 3, the third pick enables the button and a fourth disables it again.
		if (this.dinnos.ListSelectedD.Count == this.topNum)
		{
			// Setting flag2 to 1 stops Update from starting new blink runs. A run already waiting
			// checks flag2 after its delay and leaves the yellow as it is.
			this.flag2 = 1;
			this.noDinos.color = Color.yellow;
			this.noDinos.fontStyle = FontStyle.Bold;
			this.buttonStart.interactable = true;
			this.selComplete = true;
		}
		else
		{
			this.flag2 = 0;
			this.buttonStart.interactable = false;
			this.selComplete = false;
			// The color is not reset here; blinking resumes from whatever color is showing when
			// the next ChangeColor run flips it.
			this.noDinos.fontStyle = FontStyle.Normal;
		}
	}

	/// <summary>
	/// Sets up the screen once: it fetches the roster, resets the picks, draws the slots and the
	/// counter, then grants roster-size achievements.
	/// </summary>
	private IEnumerator CheckDinos()
	{
		yield return new WaitForSeconds(2f);
		this.dinnos = GameObject.Find("Dinnos").GetComponent<Dinnos>();
		// Clearing the picks first means each visit starts at 0/3, and ListDinos never sees an old
		// selection.
		this.dinnos.ListSelectedD.Clear();
		// nextDino is reset on each visit to this screen, alongside the cleared picks.
		this.dinnos.nextDino = null;
		this.ListDinos();
		// This is assigned after ListDinos but before the counter text, which is the first place
		// it is used.
		this.topNum = 3;
		this.noDinos.text = this.dinnos.ListSelectedD.Count + "/" + this.topNum;
		// The PlayerPrefs flags make each achievement call fire only once, including across
		// sessions. The 30 check sits inside the 15 check, so a roster of 30 or more can trigger
		// both calls in the same visit.
		if (this.dinnos.ListAvailableD.Count >= 15)
		{
			if (PlayerPrefs.GetInt("Unlock15Dinos") != 1)
			{
				PlayerPrefs.SetInt("Unlock15Dinos", 1);
				GameObject.Find("Manager").GetComponent<AchievementMan>().Unlock15Dinos();
			}
			if (this.dinnos.ListAvailableD.Count >= 30 && PlayerPrefs.GetInt("Unlock30Dinos") != 1)
			{
				PlayerPrefs.SetInt("Unlock30Dinos", 1);
				GameObject.Find("Manager").GetComponent<AchievementMan>().Unlock30Dinos();
			}
		}
		// Fires when ListMissingD is empty, independent of the two count checks.
		if (this.dinnos.ListMissingD.Count <= 0 && PlayerPrefs.GetInt("DinoUnlock") != 1)
		{
			PlayerPrefs.SetInt("DinoUnlock", 1);
			GameObject.Find("Manager").GetComponent<AchievementMan>().UnlockDinoUnlock();
		}
	}

	/// <summary>
	/// Waits half a second and then flips the counter color once. Update starts it again whenever
	/// flag is back to 0, which gives a steady blink while the selection is incomplete.
	/// </summary>
	private IEnumerator ChangeColor()
	{
		// Set before the yield so the check in Update sees it on the very next frame.
		this.flag = 1;
		yield return new WaitForSeconds(0.5f);
		this.flag = 0;
		// flag2 is checked again after the wait because Select may have completed the selection
		// during the half second, and the yellow bold state must not be overwritten.
		if (this.flag2 == 0)
		{
			if (this.band == 0)
			{
				this.noDinos.color = Color.yellow;
				this.band = 1;
			}
			else
			{
				this.noDinos.color = Color.white;
				this.band = 0;
			}
		}
	}
}
