/*
 * Fills a gas station menu's texts, slider and buy button from the values the caller passes to
 * Menusetup; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class GasstationMenu : MonoBehaviour
{
    public Text TankCapacity;
    public Text TankCurrent;
    public Text Dailycost;
    public Text Dailyincome;
    public Text SlotsayisiTxt;

    public GameObject Addslotpaneli;

    public int slots;
    public Button Addcapacitybutton;
    public Button Addslotsbutton;
    public Button closebutton;

    public Button MenuFuelBuy;
    public Slider Tankslider;
    public Text Buyprice;
    public Button BuyBtn;

   
    
    // Use this for initialization
    void Start()
    {
       
    }

    public void Menusetup(string capacity,string current,string dailyincome,int kacslot,int tankvalue, bool rented,float Byprice)
    {
        TankCapacity.text = capacity;
        TankCurrent.text = current;
        Dailyincome.text = dailyincome;
        // The daily cost shown is always the fixed text 5000$, whatever the arguments.
        Dailycost.text = "" + 5000 + "$";
        slots = kacslot;
        Tankslider.value = tankvalue;
        SlotsayisiTxt.text = "" + slots;

        if (rented)
        {
            // Buying is enabled only for a station that is rented.
            BuyBtn.interactable = true;

        }
        else
        {
            BuyBtn.interactable = false;

        }
        // The price is truncated, not rounded: 1234.9 shows 1234$.
        Buyprice.text = "" + (int)Byprice + "$";
    }
}
