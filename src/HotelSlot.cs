/*
 * Manages one hotel room slot. A car entering its trigger starts a countdown of that car's stay
 * length, and Update counts elapsed time and shows the time left. When the stay ends, the slot
 * stops, plays an alert and enables its Button. Addpointsandmove then sends the car onward, pays
 * out and clears the slot for the next guest.
 */
using UnityEngine;
using UnityEngine.UI;

public class HotelSlot : MonoBehaviour
{
    public bool Aracvar;

    public bool Starttimer;
    public GameObject SlottakiArac;
    public Transform Hedef;
    public Text Timertext;
    public GameObject Timerimage;
    public int Timetostay;

    /// <summary>
    /// Elapsed seconds of the current stay. Only Addpointsandmove sets it back to zero, so a stay
    /// counts on from whatever value it had when the car arrived.
    /// </summary>
    public float currenttime;
    public int remainingtime;
    public Bina baglioldugubina;

    public Transform Menukonumu;
    public GameObject Foundprefab;

    public Scoremanager myscoremager;
    public GameObject Attentionimage;
    // Start is called before the first frame update
    void Start()
    {
        myscoremager = FindObjectOfType<Scoremanager>();
        baglioldugubina = GetComponentInParent<Bina>();
    }

    // Update is called once per frame
    void Update()
    {


        if (Starttimer == true)
        {
            currenttime = currenttime + Time.deltaTime;
            // Whole seconds left, from the truncated elapsed time: with Timetostay 90 and
            // currenttime 30.4 this is 90 - 30 = 60, shown as 00:01:00.
            remainingtime = Timetostay - (int)currenttime;
            System.TimeSpan t = System.TimeSpan.FromSeconds(remainingtime);

            Timertext.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);


            // Compares the unrounded time, so the frame that crosses the stay length first writes
            // 00:00:00 and then hides the timer text.
            if (currenttime >= Timetostay)
            {
                // Stopping re-enables the slot's Button, which is what gives the player the chance
                // to collect.
                Stopttimer();

                Soundmanager.Playsound("Attention");
                Attentionimage.SetActive(true);
                Timertext.gameObject.SetActive(false);
                Timerimage.SetActive(false);
            }


        }
    }

    private void OnTriggerEnter2D(Collider2D arac)
    {
        Aracvar = true;
        // Reads the stay length from the car's hareket component, so every collider entering this
        // trigger must carry one.
        Starttimeronclick(arac.GetComponent<hareket>().Kalacagisure, arac.gameObject);

    }

    public void Starttimeronclick(int kalacagisure , GameObject Arac)
    {
        Timerimage.SetActive(true);
        Timetostay = kalacagisure;

        SlottakiArac = Arac;
        Starttimer = true;
        Aracvar = true;
        Timertext.gameObject.SetActive(true);
    }

    public void Stopttimer()
    {
        Starttimer = false;
        gameObject.GetComponent<Button>().enabled = true;
    }

    public void Addpointsandmove()
    {
        // The car's stop index is raised before the car is moved to that stop, so duraklar must
        // have an entry at the raised index.
        SlottakiArac.gameObject.GetComponent<hareket>().hedefno++;
        int sayi = SlottakiArac.gameObject.GetComponent<hareket>().hedefno;
        SlottakiArac.gameObject.transform.position = SlottakiArac.gameObject.GetComponent<hareket>().duraklar[sayi].transform.position;
        SlottakiArac.gameObject.GetComponent<hareket>().Cikisagit();

        // Random.Range with ints excludes 100, so the values 0 to 9 out of 0 to 99 give a 10
        // percent chance of spawning Foundprefab under Menukonumu.
        int a = Random.Range(0, 100);

        if(a<10)
        {
            Instantiate(Foundprefab, Menukonumu);
        }


        gameObject.GetComponent<Button>().enabled = false;

        // The tip-only payout runs unless the building is both Owned and Rented; only that
        // combination also pays for room time and records hotel daily income.
        if (!baglioldugubina.Owned || !baglioldugubina.Rented)
        {
            myscoremager.MoneyAddUpdate(SlottakiArac.GetComponent<hareket>().Bahsis);
            FloatingTextController.CreateFloatingText(SlottakiArac.GetComponent<hareket>().Bahsis.ToString(), this.transform);
            gameObject.GetComponent<Button>().enabled = false;
        }
        else
        {
            // Room income is stay seconds times the shared room price plus the tip, for example 60
            // * 2 + 5 = 125. It must be computed before Timetostay is zeroed below.
            float income = (Timetostay * Scoremanager.roomfiyati) + SlottakiArac.GetComponent<hareket>().Bahsis;
            myscoremager.MoneyAddUpdate(income);
            FloatingTextController.CreateFloatingText(income.ToString(), this.transform);
            gameObject.GetComponent<Button>().enabled = false;
            myscoremager.Dailyincome("Hotel", income);
        }


        // Clearing the stay here lets the next car's trigger start a fresh countdown from zero.
        Aracvar = false;
        currenttime = 0;
        Timetostay = 0;
        Timerimage.SetActive(false);
        Attentionimage.SetActive(false);
        Timertext.gameObject.SetActive(false);
    }
}
