/*
 * Holds a building's price, rent, daily figures and ownership flags, and handles buying or renting
 * it. While the building is neither owned nor rented, its button opens the buy menu through
 * Menumanager. A successful buy or rent charges the money, closes that menu, unhooks the button
 * and notifies the gas station or hotel script chosen by Binaname.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Bina : MonoBehaviour
{
    public bool Workinprogress;
    public int BuildingLevel;
    public GameObject[] Slotlar;
    public Animator MyAnimator;
    public string Binaname;
    public float Binadegeri;
    public float Binakiradegeri;
    public int binagunlukkazanc;
    public int DailycostRent;
    public int DailycostBUY;
    public bool Owned;
    public bool Rented;
    public Sprite Resim;
    public Inventory Myinventory;
    public Button BinaButton;
    Menumanager mymenumanager;
    Scoremanager MyScoremanager;
    // Start is called before the first frame update
    void Start()
    {
        mymenumanager = FindObjectOfType<Menumanager>();
        MyScoremanager = FindObjectOfType<Scoremanager>();
        // The buy-menu listener is only attached when the building starts unowned and unrented.
        if (Owned == false && Rented == false)
        {
            BinaButton.onClick.AddListener(BuyBinaMenuunuac);
        }
    }

    public void BinaBuypressed()
    {
        // Money equal to the price is enough; only a higher price is refused.
        if (Binadegeri > Scoremanager.Money)
        {
            FloatingTextController.CreateNotEnoughMoney();
        }
        else
        {
            MyScoremanager.MoneyAddUpdate(-Binadegeri);
            mymenumanager.Buybinamenukapa();
            Owned = true;
            Rented = false;
            BinaButton.onClick.RemoveListener(BuyBinaMenuunuac);


            // Binaname selects the sibling script to notify; other names only change the flags.
            if (Binaname == "Gas Station")
            {
                GetComponent<BenzinIstasyonu>().satinalindi();
            }

            if (Binaname == "Hotel")
            {
                GetComponent<Hotel>().satinalindi();
            }
        }
    }
    public void BinaRentpressed()
    {
        if (Binakiradegeri > Scoremanager.Money)
        {
            FloatingTextController.CreateNotEnoughMoney();
        }
        else
        {
            MyScoremanager.MoneyAddUpdate(-Binakiradegeri);
            mymenumanager.Buybinamenukapa();
            BinaButton.onClick.RemoveListener(BuyBinaMenuunuac);
            // Rented is set after kiralandi runs, so during that call Bina.Rented still holds its
            // earlier value.
            if (Binaname == "Gas Station")
            {
                GetComponent<BenzinIstasyonu>().kiralandi();
            }
            if (Binaname == "Hotel")
            {
                GetComponent<Hotel>().kirlandi();
            }
            Rented = true;

        }
    }
    public void BuyBinaMenuunuac()
    {
        mymenumanager.BuyBinamenuac(Binaname, Binadegeri.ToString(), Binakiradegeri.ToString(),this.gameObject,Rented,Owned,Resim);
    }
}
