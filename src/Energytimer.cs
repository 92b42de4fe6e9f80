/*
 * Counts down two clocks each frame. The first is a one-minute play timer that, while Starttimer
 * is set, takes one energy point per minute through Scoremanager and adds to the total play time.
 * The second is a daily-cost countdown that runs whether or not Starttimer is set and, when it
 * reaches zero, charges the running costs of the owned or rented buildings in binalar. Start shows
 * a panel with the minutes spent away from the game and seeds the daily countdown.
 */
using UnityEngine;
using UnityEngine.UI;


public class Energytimer : MonoBehaviour
{
    public Transform menucanvas;
    public float Oyunicizaman;
    public float Totalgecenzaman;
    public string totalgecenzamanstring;

    /// <summary>
    /// Seconds the game was closed, as returned by TimeManager; Start clamps a negative result to
    /// 0.
    /// </summary>
    public int kapalıykengecenzaman;

    public Text zamangoster;
    public bool Starttimer;

    public GameObject OfflinePaneli;
    Scoremanager myscoremanager;

    public int Dailycoststimer;
    float gunlukcikarilacaklar;
    /// <summary>
    /// Float copy of the daily countdown; Dailycoststimer is only its truncated integer view.
    /// </summary>
    float gecicitime;

    public Bina[] binalar;


    // Use this for initialization
    void Start()
    {
        myscoremanager = FindObjectOfType<Scoremanager>();

        //kapalıyken ,gecen zamanı saydır.

        kapalıykengecenzaman = TimeManager.sharedInstance.Oyundisigecenzaman();

        if (kapalıykengecenzaman<=0)
        {
            kapalıykengecenzaman = 0;

        }

        // ekrana offline menü yaz

        GameObject gecicimenu= Instantiate(OfflinePaneli, menucanvas);
        Text[] yazilar = gecicimenu.GetComponentsInChildren<Text>();
        // Integer division shows whole minutes, e.g. 150 seconds away displays 2; the panel's
        // second Text child receives it.
        yazilar[1].text = "" + kapalıykengecenzaman/60;
        Button mybutton = gecicimenu.GetComponentInChildren<Button>();
        // The lambda captures this panel, so the close button destroys exactly the instance
        // created here.
        mybutton.onClick.AddListener(()=>OfflineMenukapa(gecicimenu));

        // On the saved exit day the countdown becomes 86400 minus TimeManager's current time
        // value, e.g. 30000 gives 56400; on any other day Dailycoststimer keeps its inspector
        // value.
        if (TimeManager.sharedInstance.getCurrentDateNow()== PlayerPrefs.GetInt("cikisgunu"))
        {
            Dailycoststimer = 86400 - TimeManager.sharedInstance.Suankizaman();
        }

        gecicitime = Dailycoststimer;
    }
    public void Update()
    {
        if (Starttimer)
        {
            
            Oyunicizaman += Time.deltaTime;
            if (Oyunicizaman >= 60)
            {
                myscoremanager.EnergybarUpdate(-1);
                // Must run before Oyunicizaman is zeroed, since it adds the elapsed seconds, about
                // 60, to the total.
                totalzamanıguncelle();

                Oyunicizaman = 0;
            }
            // Shows the seconds left in the minute, rounded by the "00" format, e.g. 12.4 elapsed
            // shows 48.
            zamangoster.text = "" + (60 - Oyunicizaman).ToString("00");

        }


      

        //gunluk maliyet hesabı
            gecicitime -= Time.deltaTime;
            Dailycoststimer = (int)gecicitime;

            // The float is compared, so the charge comes at midnight, not up to a second early.
            if (gecicitime <= 0)
            {
                gunlukcikarilacaklar = 0;
                for (int i = 0; i < binalar.Length; i++)
                {
                    if (binalar[i].Owned)
                    {
                        gunlukcikarilacaklar += binalar[i].DailycostBUY;
                    }

                    // A building flagged both Owned and Rented adds both costs.
                    if (binalar[i].Rented)
                    {
                        gunlukcikarilacaklar += binalar[i].DailycostRent;
                    }
                }
                myscoremanager.MoneyAddUpdate(-gunlukcikarilacaklar);
                // The timer is reset to the seconds remaining until midnight, so the next charge
                // lands at the day boundary; past midnight the played time runs over 86400.
                Dailycoststimer = 86400 - TimeManager.sharedInstance.Suankizaman() % 86400;
                gecicitime = Dailycoststimer;
            }
        

    }

    public void OfflineMenukapa(GameObject meynu)
    {
       
       
        meynu.GetComponentInChildren<Button>().onClick.RemoveAllListeners();
        Destroy(meynu);
    }

    public void totalzamanıguncelle()
    {
        Totalgecenzaman += Oyunicizaman;
        totalgecenzamanstring = Totalgecenzaman.ToString();
    }

  

}
