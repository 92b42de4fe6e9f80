using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A building that can be repaired; it stays unclickable and shows its broken sprite until it is
/// owned.
/// </summary>
public class fixablebuilding : MonoBehaviour
{
    public GameObject Fixbbtn;

    //for menu fix

    public Button binabuttonu;
    public GameObject binaninmenusu;
    public Image binaresmi;
    public int BinaLevel;
    /// <summary>
    /// Index 0 is the broken sprite, so every level passed to BinaResmiata must be below the array
    /// length.
    /// </summary>
    public Sprite[] binasprites; //0 is not fixed, 1.. is levels
    public bool Owned;

    Menumanager mymenumanager;
    public Button Menuicindefixbtn;
    // Use this for initialization
    void Start()
    {
        mymenumanager = FindObjectOfType<Menumanager>();

        if (Owned==false)
        {
        
        
            BinaResmiata(0);
            binabuttonu.interactable = false;
            // Disabling the raycast as well keeps the hidden button from swallowing clicks meant
            // for things under it.
            binabuttonu.GetComponent<Image>().raycastTarget = false;

        }
        else if (Owned)
        {
            RepairmenuFixClicked();
        }
    }

    // Update is called once per frame
    public void Update()
    {
      



    }

    public void Menusunuac()
    {
        mymenumanager.Panelackapa(binaninmenusu);
    }

    //for menu fix

    public void RepairmenuFixClicked()
    {
        Fixbbtn.SetActive(false);
        binabuttonu.interactable = true;
        binabuttonu.GetComponent<Image>().raycastTarget = true;

        Owned = true;

        // A repair brings the building to level 1, shown by sprite 1.
        BinaLevel = 1;
        BinaResmiata(1);
        // Removing the listener stops a second click from repairing again.
        Menuicindefixbtn.onClick.RemoveListener(RepairmenuFixClicked);



        //for home only
        if (this.gameObject.name== "Home")
        {
            FindObjectOfType<Energytimer>().Starttimer = true;
            }
    }

    public void BinaResmiata(int binalevel)
    {

        binaresmi.sprite = binasprites[binalevel];

    }

   
}
