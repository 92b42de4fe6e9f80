/*
 * A plain data class, not a component, that exposes an item's name and ID through properties over
 * private fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBase 
{
   string itemname;
   int itemID;
   int itemvalue;
   UnityEngine.UI.Image itemicon;


    public string ItemName
    {
        get 
        { return itemname; }
        set
        { itemname = value; }
    }

    public int ItemID
    {
        get { return itemID; }
        set { itemID = value; }
    }
}
