/*
 * Shows a Depo's capacity, stock, upgrade price and level, and keeps the Depo passed in so its
 * close and upgrade handlers forward to it. Menudekiler must run first, or those handlers have no
 * Depo.
 */
using UnityEngine;
using UnityEngine.UI;

public class DepoMenu : MonoBehaviour
{
    public Text capacity;
    public Text current;
    public Text Upgradeprice;
    public Button upgradeBTN;
    public Text DepoLeveltext;
    public Transform MatSlotlarburaya;
    public Image Matresmi;
    public Button PlusBtn;
    public Button MinusBtn;
    public Text Adet;
    public Text Kananilacakpara;
    public Button SellBtn;
    Depo Mydepo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Menudekiler(int kapasite, int simdiki, int upgradeprice, bool canupgrade , Depo depo , int depolevel)
    {
        capacity.text = string.Empty + kapasite;
        current.text = string.Empty + simdiki;
        Upgradeprice.text = string.Empty + upgradeprice + "$";
        DepoLeveltext.text = string.Empty + depolevel;
        // The upgrade button follows Depo's Canupgrade, which is set when money exceeds the
        // upgrade price.
        upgradeBTN.interactable = canupgrade;
        Mydepo = depo;
    }

    public void destroymenu()
    {
        Mydepo.DestroyMenu();
    }

    public void upgradeBtnpressed()
    {
        Mydepo.Depoupgrade();
    }
}
