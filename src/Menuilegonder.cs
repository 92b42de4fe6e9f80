/*
 * Handles the waiting spot in front of a car wash. A type-0 car touching the trigger is held there
 * and a 30-second countdown starts, and opening the wash menu needs at least 5 energy. Accepting
 * sends the car into the wash if the building is idle, otherwise into the first free wait slot of
 * 1 and 2, then pays according to the building's Rented and Owned flags. Declining, or the
 * countdown running out, sends the car to the exit. Every path that lets the car go resets the
 * countdown and calls Siradaki to bring up the next car.
 */
using UnityEngine.UI;
using UnityEngine;

public class Menuilegonder : MonoBehaviour
{
    public GameObject Menuyikama;

    public GameObject Bina;

    public Bina Mybina;
    public Menumanager Menumanager;

    public GameObject Arac;


    public Transform gidecegiyer;

    public Text timertext;

    public Scoremanager Myscoremanager;



    /// <summary>
    /// Seconds the waiting car stays; Stoptimer puts it back to 30 for the next car.
    /// </summary>
    public float Timer = 30f;
    public bool timerstarted;
    



    // Start is called before the first frame update
    void Start()
    {
        Mybina = Bina.GetComponent<Bina>();
        timertext.enabled = false;
        // FloatingTextController is initialised here, before any floating text below is created.
        FloatingTextController.Initialize();
        Myscoremanager = FindObjectOfType<Scoremanager>();

       
    }

    // Update is called once per frame
    void Update()
    {



        //eğerki tımer start etıldıyse bu fonksıyona gırıyor ve kapatılana kadar ıcıde calısıyor.
        if(timerstarted==true)
        {
            Starttimer();
        }
     
    }


    private void OnTriggerEnter2D(Collider2D arac)
    {

        // Other car types pass the trigger with no effect, but the collider must still carry a
        // hareket component.
        if (arac.GetComponent<hareket>().Aractype == 0)
        {
            //eğerki dıs ındekı tetıklene barajı butona carparsa bu if blogu calısıyor
            Arac = arac.gameObject;
            GetComponent<Button>().enabled = true;
            timertext.enabled = true;
            timerstarted = true;
            // Sabit holds the car in place while it waits.
            Arac.GetComponent<hareket>().Sabit = true;
            Soundmanager.Playsound("Korna");

        }


    }


    public void Starttimer()
    {
        Timer = Timer - Time.deltaTime;
        // The cast truncates toward zero, so 29.7 shows 29 and -0.3 shows 0; the last value shown
        // before expiry is 0.
        timertext.text = string.Empty + (int)Timer;

        // Expiry turns the car away the same way as the No button.
        if (Timer < 0)
        {
            Yikamanomove();

        }
    }

    public void Stoptimer()
    {
        timerstarted = false;
        Timer = 30;
        timertext.enabled = false;
    }

    //yıkama menusunu acar
    public void Yikamamenuac()
    {
        if (Scoremanager.Energy < 5)
        {
            Menumanager.EnergyYok();
        }
        else
        {

            Soundmanager.Playsound("MenuAc");
            Menuyikama.SetActive(true);
        }
    }

    public void Yikamayesmove()
    {
         // Mybina is this same Bina component, taken from Bina in Start.
         if(Bina.GetComponent<Bina>().Workinprogress==false)
        {

         
            // Parenting to the wash spot keeps the car there while the building runs Yikamabasla.
            Arac.transform.SetParent(gidecegiyer);

            Arac.transform.position = gidecegiyer.position;
            Arac.GetComponent<hareket>().yikamastartta = true;
            Arac.GetComponent<hareket>().Sabit = true;
            GetComponent<Button>().enabled = false;
            Bina.GetComponent<Yikamaninyuzdesi>().Yikamabasla(Arac);
            Mybina.Workinprogress = true;
            Menuyikama.SetActive(false);
            // Arac is cleared only after every use of the car above, so later steps in this branch
            // must not read it.
            Arac = null;
            Myscoremanager.EnergybarUpdate(5);
            gameObject.GetComponent<yikamaonuwaitslot>().Siradaki();
            GetComponent<Button>().enabled = false;

            Stoptimer();

            // Rented and Owned are checked separately, so a building with both flags pays 7 and
            // then 14; only the owned payment is recorded as daily income.
            if (Bina.GetComponent<Bina>().Rented)
            {
                RentedMoney();
            }

            if (Bina.GetComponent<Bina>().Owned)
            {
                BuyedMoney();
            }





        }




        else if (!Mybina.Slotlar[1].GetComponent<yikamawaitslot>().Arabavar)
        {
            // When the wash is busy, wait slot 1 is tried before slot 2. Slotlar needs at least
            // three entries, and index 0 is not used here.
            Arac.transform.position = Mybina.Slotlar[1].transform.position;
            Mybina.Slotlar[1].GetComponent<yikamawaitslot>().Araba = Arac;
            Menuyikama.SetActive(false);
            Arac = null;
            Myscoremanager.EnergybarUpdate(5);
            gameObject.GetComponent<yikamaonuwaitslot>().Siradaki();
            GetComponent<Button>().enabled = false;

            Stoptimer();


            if (Bina.GetComponent<Bina>().Rented)
            {
                RentedMoney();
            }
            if (Bina.GetComponent<Bina>().Owned)
            {
                BuyedMoney();
            }


        }

        else if (!Mybina.Slotlar[2].GetComponent<yikamawaitslot>().Arabavar)
        {
            Arac.transform.position = Mybina.Slotlar[2].transform.position;
            Mybina.Slotlar[2].GetComponent<yikamawaitslot>().Araba = Arac;
            Menuyikama.SetActive(false);
            Arac = null;
            Myscoremanager.EnergybarUpdate(5);
            gameObject.GetComponent<yikamaonuwaitslot>().Siradaki();
            GetComponent<Button>().enabled = false;

            Stoptimer();

            if (Bina.GetComponent<Bina>().Rented)
            {
                RentedMoney();
            }

            if (Bina.GetComponent<Bina>().Owned)
            {
                BuyedMoney();
            }

        }

        else
        {
            // With no room, only the menu closes; the car, the button and the countdown stay as
            // they are, so the car still leaves on expiry.
            Yeryok();
        }

   


    }

    public void Yikamanomove()
    {
        Menuyikama.SetActive(false);
        Soundmanager.Playsound("MenuKapa");
        // Needs Arac to be set; the car heads to the exit while the spot is freed for the next
        // car.
        Arac.GetComponent<hareket>().Cikisagit();
        gameObject.GetComponent<yikamaonuwaitslot>().Siradaki();
        GetComponent<Button>().enabled = false;
        Arac = null;
        Stoptimer();
    }

    public void Yeryok()
    {
        Menuyikama.SetActive(false);
        FloatingTextController.CreateFloatingEverything("full");
    }

    public void RentedMoney()
    {
        FloatingTextController.CreateFloatingText("7$", transform);
        Myscoremanager.MoneyAddUpdate(7);
    }

    public void BuyedMoney()
    {
        FloatingTextController.CreateFloatingText("14$", transform);
        Myscoremanager.MoneyAddUpdate(14);
        Myscoremanager.Dailyincome(Bina.GetComponent<Bina>().Binaname,14);
    }





}
