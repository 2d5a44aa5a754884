/*
 * Holds two lists of game objects that are filled in the inspector, one general and one for dinos.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemList : MonoBehaviour
{
    public List<GameObject> Items = new List<GameObject>();
    public List<GameObject> DinosItems = new List<GameObject>();
    
}
