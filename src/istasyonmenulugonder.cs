/*
 * Handles the waiting spot in front of a gas station. A type-1 car touching the trigger is held
 * there, a 30-second countdown starts and the Button is enabled. Checkslotsarefree picks the first
 * active empty BenzinSlot as Hedef and then opens the menu, so it must run before istasyonyesmove.
 * Accepting moves the car to Hedef and pays the tip, and on an owned station also starts pumping
 * from the tank; declining or expiry sends the car to the exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class istasyonmenulugonder : MonoBehaviour
{
    public istasyonslots istasyon;
    public Transform Hedef;
    public GameObject Bina;

    public GameObject İstasyonmenu;

    public GameObject Arac;

    public Scoremanager myscoremanager;

    public Menumanager Mymenumanager;

    public BenzinIstasyonu MyBenzinistasyonu;

    public Text nekadarltText;

    public Text timertext;
    public float Timer =30f;
    public bool timerstarted;

    /// <summary>
    /// When set, accepting a car also draws fuel from MyBenzinistasyonu's tank through the chosen
    /// slot.
    /// </summary>
    public bool Owned;

    public bool Araconde;


    private int countslots;
    private int aracvarsayisi;

    private void Start()
    {
        timertext.enabled = false;
    }


    private void OnTriggerEnter2D(Collider2D arac)
    {

        if(arac.GetComponent<hareket>().Aractype==1)
        {
            Arac = arac.gameObject;
            Soundmanager.Playsound("Korna");
            GetComponent<Button>().enabled = true;
            timertext.enabled = true;
            timerstarted = true;
            Arac.GetComponent<hareket>().Sabit = true;
            Araconde = true;

        }

    }

    private void Update()
    {
        
        if(timerstarted==true)
        {
            Starttimer();
        }
    }

    public void Checkslotsarefree()
    {

        for (int i = 0; i < istasyon.Slots.Length; i++)
        {

            // Stops at the first active slot without a car; inactive slots are ignored entirely.
            if (istasyon.Slots[i].activeInHierarchy && istasyon.Slots[i].GetComponent<BenzinSlot>().Aracvar == false)
            {

                Hedef = istasyon.Slots[i].transform;
                istasyonmenuuac();

                break;
            }


        }

        countslots = 0;
        aracvarsayisi = 0;

        for (int i = 0; i < istasyon.Slots.Length; i++)
        {

            if (istasyon.Slots[i].activeInHierarchy)
            {
                countslots++;
            }
        }


        for (int i = 0; i < istasyon.Slots.Length; i++)
        {

            if (istasyon.Slots[i].activeInHierarchy && istasyon.Slots[i].GetComponent<BenzinSlot>().Aracvar)
            {
                aracvarsayisi++;
            }



        }

        // Both counts cover active slots only, so with no active slot both are 0 and "full" is
        // shown as well.
        if (countslots == aracvarsayisi)
        {
            FloatingTextController.CreateFloatingEverything("full");
        }
    }

    public void Starttimer()
    {
        Timer = Timer - Time.deltaTime;
        // The cast truncates, so 12.8 shows 12.
        timertext.text = string.Empty+(int)Timer;

        if(Timer<0)
        {
            istasyonnomove();
        }

    }

    public void Stoptimer()
    {
        timerstarted = false;
        Timer = 30;
        timertext.enabled = false;
        // Stoptimer also marks the spot as empty through Araconde.
        Araconde = false;
    }

    public void istasyonmenuuac()
    {
        if (Scoremanager.Energy < 10)
        {
            Mymenumanager.EnergyYok();
        }
        else
        {
            // For an owned station the menu is not opened here; a message appears only when the
            // tank holds fewer litres than the car asks for.
            if (Owned == true)
            {
                if (MyBenzinistasyonu.Tankcurrent < Arac.GetComponent<hareket>().KacLTalacak)
                {
                    FloatingTextController.CreateFloatingEverything("notenoughgas");
                    Debug.Log("Benzin yok");
                }
            }

            else
            {
                İstasyonmenu.SetActive(true);
                Soundmanager.Playsound("MenuAc");
                nekadarltText.text = "Costumer wants " + Arac.GetComponent<hareket>().KacLTalacak + " benzin";

            }
        }

    }

    public void istasyonyesmove()
    {
        if (Owned == false)
        {
            İstasyonmenu.SetActive(false);
            Arac.transform.position = Hedef.position;
            Arac.GetComponent<hareket>().Sabit = true;
            GetComponent<Button>().enabled = false;
            BahsisMoney();
            myscoremanager.EnergybarUpdate(5);
            Arac = null;
            Stoptimer();
        }

        // An owned station with too little fuel leaves the car, the button and the countdown as
        // they are; only the closing sound plays.
        if (Owned == true)
        {
            if (MyBenzinistasyonu.Tankcurrent >= Arac.GetComponent<hareket>().KacLTalacak)
            {

                İstasyonmenu.SetActive(false);
                Arac.transform.position = Hedef.position;
                Arac.GetComponent<hareket>().Sabit = true;
                GetComponent<Button>().enabled = false;
                Hedef.GetComponent<BenzinSlot>().Startpumping(Arac.GetComponent<hareket>().KacLTalacak,Arac);
                // BahsisMoney reads Arac, so it must run before Arac is cleared.
                BahsisMoney();
                myscoremanager.EnergybarUpdate(5);
                Arac = null;
                Stoptimer();

            }
        }

        Soundmanager.Playsound("MenuKapa");
    }

    public void istasyonnomove()
    {
        İstasyonmenu.SetActive(false);
        Arac.GetComponent<hareket>().Cikisagit();
        Soundmanager.Playsound("MenuKapa");
        GetComponent<Button>().enabled = false;
        Arac = null;
        Stoptimer();
    }

    /// <summary>
    /// The tip is credited and also recorded as Gas Station daily income, whether or not the
    /// station is owned.
    /// </summary>
    public void BahsisMoney()
    {
            FloatingTextController.CreateFloatingText(Arac.GetComponent<hareket>().Bahsis.ToString(), this.transform);
            myscoremanager.MoneyAddUpdate(Arac.GetComponent<hareket>().Bahsis);
            myscoremanager.Dailyincome("Gas Station",Arac.GetComponent<hareket>().Bahsis);
    }
}
