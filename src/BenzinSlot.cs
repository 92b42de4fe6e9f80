/*
 * Fills the car parked at one fuel slot and settles payment when the slot's step is collected. A
 * car entering the trigger starts pumping, and Update adds litres until the car's request is met,
 * then stops and shows the attention image. Addpointsandmove sends the car to its next stop. It
 * pays the car's tip when the parent Bina is neither owned nor rented; otherwise it pays the fuel
 * sale, takes the litres from the station tank and records the income.
 */
using UnityEngine;
using UnityEngine.UI;

public class BenzinSlot : MonoBehaviour
{
    public bool Aracvar;
    public bool Benzinbas;
    public GameObject SlottakiArac;
    public Transform Hedef;
    public int Maxlt;
    public float currentlt=0;
    public Slider Benzinslider;
    public Bina baglioldugubina;
    public BenzinIstasyonu Mybenzinistasyonu;
    public  Transform Menukonumu;
    public GameObject Foundprefab;
    public Scoremanager myscoremager;
    public GameObject Attentionimage;
    public GameObject Dokmeimage;
    // Start is called before the first frame update
    void Start()
    {
        myscoremager = FindObjectOfType<Scoremanager>();
        baglioldugubina = GetComponentInParent<Bina>();
        Mybenzinistasyonu = GetComponentInParent<BenzinIstasyonu>();
        Dokmeimage.SetActive(false);
        Benzinslider.gameObject.SetActive(false);
    }
    void Update()
    {
        
        if(Benzinbas)
        {
            // One litre per second of frame time, so Maxlt 30 fills in about 30 seconds.
            currentlt += Time.deltaTime;
            // Percent of the requested litres; at 100 pumping stops and the slider is hidden.
            Benzinslider.value = currentlt*100/Maxlt;
            if(Benzinslider.value>=100)
            {
                Stoptpumping();
                Attentionimage.SetActive(true);
                Soundmanager.Playsound("Attention");
                Dokmeimage.SetActive(false);
                Benzinslider.gameObject.SetActive(false);
            }
        }
        
    }
    private void OnTriggerEnter2D(Collider2D arac)
    {
        Aracvar = true;
        // The entering collider must carry hareket; its KacLTalacak becomes the target litres.
        Startpumping(arac.GetComponent<hareket>().KacLTalacak,arac.gameObject);
    }
    public void Startpumping(int kaclitre,GameObject Arac)
    {
        Maxlt = kaclitre;
        SlottakiArac = Arac;
        Benzinbas = true;
        Benzinslider.gameObject.SetActive(true);
        Dokmeimage.SetActive(true);
    }
    public void Stoptpumping()
    {
        Benzinbas = false;
        // Re-enables the slot button so the player can collect; Addpointsandmove disables it
        // again.
        gameObject.GetComponent<Button>().enabled = true;
    }
    public void Addpointsandmove()
    {
        SlottakiArac.gameObject.GetComponent<hareket>().hedefno++;
        int hedefno= SlottakiArac.gameObject.GetComponent<hareket>().hedefno;
        // The car jumps straight to the position of its next stop rather than driving there.
        SlottakiArac.gameObject.transform.position = SlottakiArac.gameObject.GetComponent<hareket>().duraklar[hedefno].transform.position ;
        SlottakiArac.gameObject.GetComponent<hareket>().Cikisagit();
        // Range over 0 to 99 with a test below 10 gives a 10% chance of spawning Foundprefab.
        int sans=UnityEngine.Random.Range(0, 100);
        if(sans<10)
        { Instantiate(Foundprefab, Menukonumu); }
        gameObject.GetComponent<Button>().enabled = false;


        if (baglioldugubina.Owned==false && baglioldugubina.Rented==false)
        {
            myscoremager.MoneyAddUpdate(SlottakiArac.GetComponent<hareket>().Bahsis);
            FloatingTextController.CreateFloatingText("" + SlottakiArac.GetComponent<hareket>().Bahsis, transform);
            gameObject.GetComponent<Button>().enabled = false;
            Attentionimage.SetActive(false);
        }
        else
        {
            // Paid on the requested litres: 30 litres at a price of 2 gives 60. This branch needs
            // the parent BenzinIstasyonu.
            float GetAmount= Maxlt * Scoremanager.Benzinsatisfiyati;
            myscoremager.MoneyAddUpdate(GetAmount);
            Mybenzinistasyonu.TankFuelcikar(SlottakiArac.GetComponent<hareket>().KacLTalacak);
            Mybenzinistasyonu.Dailyincomehesaplayici(GetAmount);
            myscoremager.Dailyincome("Gas Station",GetAmount);
            FloatingTextController.CreateFloatingText("" + GetAmount, transform);
            gameObject.GetComponent<Button>().enabled = false;
            Attentionimage.SetActive(false);
        }

        // Reset so the next car starts from an empty slider.
        Aracvar = false;
        currentlt = 0;
        Benzinslider.value = 0;
        
    }

}
