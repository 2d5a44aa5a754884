/*
 * Shows the saved count of one item against its requirement: green when there is enough, red when
 * short. A short count also disables the linked craft button. Start draws it once and Update then
 * refreshes it about once a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowItem : MonoBehaviour {

    public int idItem;
    public int required;
    public Text items;
    public Button craftButton;
    private int flag;
    private string key;
    private int total;

    // Use this for initialization
    void Start () {
        key = "Item[" + idItem + "]";
        total = PlayerPrefs.GetInt(key);
        items.text = total.ToString();
        if (total < required)
        {
            items.color = Color.red;
            DisableButton();
        }
        else
        {
            items.color = Color.green;
        }
    }

    private void Update()
    {
        // flag stays 1 while UpdateItems waits and is reset at its end, so only one refresh
        // coroutine runs at a time.
        if (flag == 0)
        {
            flag = 1;
            StartCoroutine(UpdateItems());
        }
    }

    IEnumerator UpdateItems()
    {
        yield return new WaitForSeconds(1);
        key = "Item[" + idItem + "]";
        total = PlayerPrefs.GetInt(key);
        items.text = total.ToString();
        if (total < required)
        {
            items.color = Color.red;
            DisableButton();
        }
        else
        {
            items.color = Color.green;
        }
        flag = 0;
    }


    void DisableButton()
    {
        craftButton.interactable = false;
    }
}
