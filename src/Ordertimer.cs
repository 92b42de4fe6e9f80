/*
 * Runs a timed material order. Ordered starts a 12-hour countdown that Update lowers each frame
 * and shows as days:hours:minutes:seconds; at zero a train is spawned and set moving. When the
 * train enters this object's trigger it is stopped and SiparisGeldi enables collection, and
 * claimReward adds the ordered materials and sends the train on. Diamonds can halve the remaining
 * time. The order flags are mirrored into Malzemetotalcost, whose timer panel this script shows or
 * hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ordertimer : MonoBehaviour
{
    public Canvas Mycanvasreal;
    public Transform Canvasofbine;
    public GameObject TrenistBtn;
    public GameObject Train;
    public GameObject haritadakitren;

    public Transform Startplace;
    public Transform Trenistonu;
    public Transform Endplace;
    public  Text suregosteren;


    public int Kalansure;
    public  bool  siparisverildi;
    public  bool siparisgeldi;
    Button SiparisialBtn;
    public GameObject Paket;
  

    public GameObject Paketgeldi;

  

    public Text Orderreadytext;
    public Malzemetotalcost mymalzemescript;
    Scoremanager myscoremanager;
    public Inventory Myinventory;

    public GameObject notenoughdiamond;

    // Start is called before the first frame update
    void Start()
    {
        // An order that had already arrived puts a stopped train at Trenistonu instead of running
        // a train in again.
        if (siparisgeldi)
        {
            haritadakitren = Instantiate(Train, Trenistonu.localPosition, transform.rotation);
            haritadakitren.transform.SetParent(Canvasofbine.transform, false);
            haritadakitren.transform.SetSiblingIndex(0);
            haritadakitren.GetComponent<Trainmovement>().Mycanvas = Mycanvasreal;
            haritadakitren.GetComponent<Trainmovement>().End = Endplace;
            haritadakitren.GetComponent<Trainmovement>().StopTrain();
        }
       

        myscoremanager = FindObjectOfType<Scoremanager>();
        SiparisialBtn = GetComponent<Button>();
        Orderreadytext.gameObject.SetActive(false);
        Paket.SetActive(false);
        // gecici holds the countdown as a float so frame times below one second add up, and
        // Kalansure is its whole-second part.
        gecici = Kalansure;
        if (siparisverildi == true)
        {
            if (Kalansure > 0)
            {
                mymalzemescript.siparisverildi = true;
                System.TimeSpan t = System.TimeSpan.FromSeconds(Kalansure);

                // For example, 43200 seconds formats as 00:12:00:00.
                suregosteren.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
                                t.Days,
                                t.Hours,
                                t.Minutes,
                                t.Seconds);
                SiparisialBtn.interactable = false;
                mymalzemescript.surepaneli.SetActive(true);
                Paketgeldi.SetActive(false);
            }
            else
            {
               // A countdown at or below zero is set to 0. While siparisverildi stays true, the
               // next Update then spawns the train.
               Kalansure = 0;
            }
        }
        else
        {
            SiparisialBtn.interactable = false;
            Paketgeldi.SetActive(false);
            mymalzemescript.siparisverildi = false;
            mymalzemescript.surepaneli.SetActive(false);
            siparisverildi = false;

        }



        


    }


    private float gecici;
    // Update is called once per frame
    void Update()
    {
        if (siparisverildi)
        {
            gecici -= Time.deltaTime;
            Kalansure = (int)gecici;
            System.TimeSpan t = System.TimeSpan.FromSeconds(Kalansure);

            suregosteren.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
                            t.Days,
                            t.Hours,
                            t.Minutes,
                            t.Seconds);

            // Clearing siparisverildi first makes this branch run once, so only one train is made
            // per order.
            if(Kalansure <= 0 )
            {
                siparisverildi = false;
                haritadakitren = Instantiate(Train, Startplace.localPosition, transform.rotation);
                haritadakitren.transform.SetParent(Canvasofbine.transform, false);
                haritadakitren.transform.SetSiblingIndex(0);
                haritadakitren.GetComponent<Trainmovement>().Mycanvas = Mycanvasreal;
                haritadakitren.GetComponent<Trainmovement>().End = Endplace;
                haritadakitren.GetComponent<Trainmovement>().MoveTrain();
                mymalzemescript.gameObject.SetActive(false);
            }
            
        }
    }

    private void OnTriggerEnter2D(Collider2D arac)
    {
        // Only objects that have a Trainmovement count as the arriving train.
        if(arac.GetComponent<Trainmovement>()  != null)
        {
            arac.GetComponent<Trainmovement>().StopTrain();
            SiparisGeldi();
        }
    }



    public void SiparisGeldi()
    {
        siparisgeldi = true;
        Paket.SetActive(true);
        SiparisialBtn.interactable = true;
        Paketgeldi.SetActive(true);
        Orderreadytext.gameObject.SetActive(true);
    }

    public void Ordered()
    {

        // This is twelve hours in seconds. Ordered also resets the diamond count, so a new order
        // can be sped up again.
        Kalansure = 43200;
        siparisverildi = true;
        kacElmaskullandi = 0;
        gecici = Kalansure;
    }

    public void claimReward()
    {
        myscoremanager.MalzemeEkle(2, Scoremanager.sipariswood);
        myscoremanager.MalzemeEkle(4, Scoremanager.siparisbricks);
        myscoremanager.MalzemeEkle(3, Scoremanager.siparisconcrete);
        myscoremanager.MalzemeEkle(1, Scoremanager.siparisglass);
        myscoremanager.MalzemeEkle(0, Scoremanager.siparisiron);

        Paket.SetActive(false);
        SiparisialBtn.interactable = false;
        Paketgeldi.SetActive(false);
        mymalzemescript.siparisverildi = false;
        // Expects haritadakitren to exist, having been spawned in Update or Start.
        haritadakitren.GetComponent<Trainmovement>().MoveTrain();
        siparisverildi = false;
        siparisgeldi = false;
        kacElmaskullandi = 0;
        Myinventory.Textupdate();
        Orderreadytext.gameObject.SetActive(false);

    }
    public int kacElmaskullandi;    
    


    public void Diamondused()
    {
        if (Scoremanager.Diamonds > 0 && siparisverildi == true)
        {

            // Allows up to five halvings per order, since the count must be at most 4 before each
            // use: 43200 becomes 21600, 10800, 5400, 2700 and then 1350 seconds. Any further use
            // does nothing and costs nothing.
            if (kacElmaskullandi <= 4)
            {
                kacElmaskullandi++;
                myscoremanager.Diamondscikar(1);
                // Integer division drops half a second on odd values. gecici is reset so Update
                // continues from the new time.
                Kalansure = Kalansure / 2;
                gecici = Kalansure;
              

            }
           

        }
        else
        {
            // Having no diamonds, or no running order, shows the not-enough-diamond popup for one
            // second.
            StartCoroutine(NotEnoughDiamond());
            
       }
    }

    public IEnumerator NotEnoughDiamond()
    {
        Soundmanager.Playsound("Yok");
        notenoughdiamond.SetActive(true);
        yield return new WaitForSeconds(1f);
        notenoughdiamond.SetActive(false);
    }
}
