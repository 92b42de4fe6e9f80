/*
 * Runs the hotel reception stop. A car of type 2 entering the trigger is held in place, and a
 * 30-second countdown starts during which the button can open the hotel menu. Checkslotsarefree
 * picks the first active free room slot as Hedef and opens the menu, which needs at least 10
 * energy. Accepting moves the car into the room and grants 6 energy; declining or running out the
 * clock sends the car to the exit, and both endings reset the timer through Stoptimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hotelmenulugonder : MonoBehaviour
{
    public float Timer = 30;
    public istasyonslots istasyon;
    public Transform Hedef;
    public GameObject Bina;
    public GameObject Hotelmenu;
    public GameObject Arac;
    public Scoremanager myscoremanager;

    public Text kalacagisuretext;
    public Text timertext;

    public Menumanager Mymenumanager;
    public bool timerstarted;
    public bool Owned;
    /// <summary>
    /// Set while a car waits here; hareket reads it so that following cars leave instead of
    /// queueing.
    /// </summary>
    public bool Araconde;

    int countslots;
    int aracvarsayisi;
    // Use this for initialization
    void Start()
    {
        myscoremanager = FindObjectOfType<Scoremanager>();
        Mymenumanager = FindObjectOfType<Menumanager>();
        timertext.enabled = false;
    }
  
    void OnTriggerEnter2D(Collider2D arac)
    {

        // Only type 2 cars react; after Cikisagit a car has type 100 and is ignored.
        if (arac.GetComponent<hareket>().Aractype== 2)
        {

            Arac = arac.gameObject;
            
            Soundmanager.Playsound("Reception");

            GetComponent<Button>().enabled = true;
            timertext.enabled = true;
            timerstarted = true;
            Arac.GetComponent<hareket>().Sabit = true;
            Araconde = true;

        }

    }

    // Update is called once per frame
    void Update()
    {

        if (timerstarted)
        {
            Starttimer();
        }
    }

    public void Checkslotsarefree()
    {

        for (int a = 0; a < istasyon.Slots.Length; a++)
        {
            if (istasyon.Slots[a].activeInHierarchy == true)
            {
                if (istasyon.Slots[a].GetComponent<HotelSlot>().Aracvar == false)
                {
                    // The break keeps Hedef at the first free slot, e.g. slot 0 occupied and slot
                    // 1 free picks slot 1.
                    Hedef = istasyon.Slots[a].transform;
                    istasyonmenuuac();
                    break;
                }
            }

        }

        countslots = 0;
        aracvarsayisi = 0;
        for (int i = 0; i < istasyon.Slots.Length; i++)
        {
            if (istasyon.Slots[i].activeInHierarchy == true)
            {
                countslots += 1;
            }

        }

        for (int x = 0; x < istasyon.Slots.Length; x++)
        {
            if (istasyon.Slots[x].activeInHierarchy == true)
            {
                if (istasyon.Slots[x].GetComponent<HotelSlot>().Aracvar)
                {
                    aracvarsayisi += 1;

                }
            }
        }


        // Both counts cover only active slots, so with no active slot both are 0 and the full
        // message still shows.
        if (countslots == aracvarsayisi)
        {
            FloatingTextController.CreateFloatingEverything("full");
        }

    }

    public void Starttimer()
    {
        Timer -= Time.deltaTime;
        // The cast truncates, e.g. 29.7 shows 29.
        timertext.text = "" + (int)Timer;

        if (Timer < 0)
        {

            istasyonnomove();
          
        }

    }

    public void Stoptimer()
    {
        timerstarted = false;
        Timer = 30;
        timertext.enabled = false;
        Araconde = false;
    }

    public void istasyonmenuuac()
    {
        // Without 10 energy the menu stays closed and the car keeps waiting until the timer runs
        // out.
        if (Scoremanager.Energy < 10)
        {
            Mymenumanager.EnergyYok();
            return;
        }

        Hotelmenu.SetActive(true);
        Soundmanager.Playsound("MenuAc");

        System.TimeSpan ts = System.TimeSpan.FromSeconds(Arac.GetComponent<hareket>().Kalacagisure);
        // E.g. a Kalacagisure of 3725 seconds shows 01:02:05.
        kalacagisuretext.text = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);

    }

    public void istasyonyesmove()
    {
        Hotelmenu.SetActive(false);
        Arac.transform.position = Hedef.position;
        Arac.GetComponent<hareket>().Sabit = true;
        this.GetComponent<Button>().enabled = false;

        myscoremanager.EnergybarUpdate(6);
        Arac = null;
        Stoptimer();
        Soundmanager.Playsound("MenuKapa");
    }

    public void istasyonnomove()
    {
        Hotelmenu.SetActive(false);
        Arac.GetComponent<hareket>().Cikisagit();
        Soundmanager.Playsound("MenuKapa");
        this.GetComponent<Button>().enabled = false;
        Arac = null;
        Stoptimer();
    }
}
