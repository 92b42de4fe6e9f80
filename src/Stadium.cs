/*
 * Runs a stadium building's contract and ad timers and opens its menu. Most state is static, so it
 * is shared by all instances and outlives any one of them. Start restores both timers from
 * kontracttimeleft and ADKalanzaman and settles a contract whose time has run out. Update counts
 * both timers down, launches contract activities while the time left exceeds a threshold that
 * grows with each launch, and pays out through Contractbittiginde and Reklambittiginde. Changes
 * are pushed to the open menu through Getalldatafrombuilding.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Stadium : MonoBehaviour
{
    public Image Binaresmi;
    /// <summary>
    /// Levels 1 to 7 are mapped by Kapasite to capacity and ticket price.
    /// </summary>
    public static int StadLevel=1;
    public static int ADKalanzaman;
    public int ADBaslamazamani;
    public int ADBitiszamani;
    public static Sprite Adresmi;
    public static int Adoffer;
    public static int Adtekrar;
    public static int Adminseyirci;
    public static string Adismi;
    public float Reklamtimer;
    public bool Reklamok;
    public int Adtekrariyapilan;
    public static int Contracttime;
    public static string Contractcompany;
    public static int Contracttekrari;
    public string gecicifirmaadi;
    public int gecicitekrar;
    public int geciciseyirci;
    public int gecicicontracttime;
    public int gecicipara;
    public static int Seyircigelen;
    public GameObject StadyumMenu;
    public GameObject ekrandakiStadyummenu;
    public Transform Menukonumu;
    public static int StadKapasitesi;
    public static bool Reklambasladidevam;
    public static bool Reklamvar;
    public static bool contractvar;
    public static bool contractdevam;
    /// <summary>
    /// Set when an offer was made but not taken; the gecici fields hold that offer.
    /// </summary>
    public bool varsecilmedi = false;
    public static int Contractparasi;
    /// <summary>
    /// Per-spectator ticket price from Kapasite, added to the payout when the contract ends.
    /// </summary>
    int Biletparasi;
    public static int kontracttimeleft;
    public float Contracttimer;
    Scoremanager myscoremanager;
    public Button SatdyumButton;
    public static int Activitesayisi;
    // Start is called before the first frame update
    void Start()
    {
        Menukonumu = GameObject.Find("CanvasMenus").transform;
        SatdyumButton = GetComponent<EklenenBina>().Binabuttonu;
        SatdyumButton.GetComponent<Button>().onClick.AddListener(StadyumMenuac);
        myscoremanager = FindObjectOfType<Scoremanager>();
        StadyumMenu = Resources.Load("Prefabs/StadiumMenu") as GameObject;
        Kapasite(StadLevel);
        // Set on the loaded prefab itself, so every menu instantiated from it starts with
        // contractiste enabled.
        StadyumMenu.GetComponent<StadiumMenu>().contractiste.interactable = true;
        Contracttimer = kontracttimeleft;
        Reklamtimer = ADKalanzaman;

        // A contract stored as running with time below zero is paid out at once.
        if (contractvar == true && kontracttimeleft < 0)
        {
            Contractbittiginde();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Reklambasladidevam)
        {
            Reklamtimer -= Time.deltaTime;
            // Truncated to whole seconds, so the ad ends once under one second remains: 0.7
            // becomes 0.
            ADKalanzaman = (int)Reklamtimer;
            if (ADKalanzaman <= 0)
            {
               Reklambittiginde();
            }
        }
        if (contractvar)
        {
            Contracttimer -= Time.deltaTime;
            kontracttimeleft = (int)Contracttimer;
            // Integer division: Contracttime 600 and Contracttekrari 3 give 200, so with
            // Activitesayisi 2 the threshold is 400 and the block runs while more than 400 seconds
            // remain. Contracttekrari must be nonzero.
            if(Contracttime/Contracttekrari*Activitesayisi<kontracttimeleft)
            {
                Instantiate(Resources.Load("Prefabs/Activitelaunched"), Menukonumu);
                Activitesayisi++;
                // The open menu is refreshed only while the launch count is within
                // Contracttekrari.
                if(Contracttekrari>=Activitesayisi)
                {
                    if(ekrandakiStadyummenu!=null)
                    {
                        ekrandakiStadyummenu.GetComponent<StadiumMenu>().Getalldatafrombuilding();
                    }
                    
                }
            }
            if (kontracttimeleft <= 0)
            {
                Contractbittiginde();
            }

        }
    }
    public void ReklamButonuAktifet()
    {
        if (Reklamvar == false)
        {
            ekrandakiStadyummenu.GetComponent<StadiumMenu>().reklamiste.interactable = true;
        }
        else
        {
            ekrandakiStadyummenu.GetComponent<StadiumMenu>().reklamiste.interactable = false;
        }
    }
    public void Kapasite(int stadlevel)
    {
        // Any level outside 1 to 7 changes nothing, leaving the previous values, or 0 on a fresh
        // start.
        switch (stadlevel)
        {
            case 1:
                StadKapasitesi = 5000;
                Biletparasi = 1;
                break;
            case 2:
                StadKapasitesi = 7500;
                Biletparasi = 1;
                break;
            case 3:
                StadKapasitesi = 10000;
                Biletparasi = 1;
                break;
            case 4:
                StadKapasitesi = 20000;
                Biletparasi = 2;
                break;
            case 5:
                StadKapasitesi = 40000;
                Biletparasi = 2;
                break;
            case 6:
                StadKapasitesi = 70000;
                Biletparasi = 3;
                break;
            case 7:
                StadKapasitesi = 100000;
                Biletparasi = 3;
                break;
        }
    }
    public void StadyumMenuac()
    {
        // Activates the prefab asset so each copy starts active; the copy is parented under
        // CanvasMenus.
        StadyumMenu.SetActive(true);
        ekrandakiStadyummenu = Instantiate(StadyumMenu, Menukonumu);
    }
    public void ContractBasla(string Firmaname, int contractparasi, int contracttekrari, int contracttimeeee,int seysayisi)
    {
        // Only one contract can run at a time; a call while one is running is ignored.
        if (contractvar == false)
        {
            contractvar = true;
            Contractcompany = Firmaname;
            Contractparasi = contractparasi;
            Contracttekrari = contracttekrari;
             kontracttimeleft = contracttimeeee;
            Contracttime = contracttimeeee;
            Contracttimer = contracttimeeee;
            Seyircigelen = seysayisi;
            // Starts at 1 because the first activity is launched right here.
            Activitesayisi = 1;
            Instantiate(Resources.Load("Prefabs/Activitelaunched"), Menukonumu);
            varsecilmedi = false;
            // The stadium menu must be open here, since ekrandakiStadyummenu is used without a
            // null check.
            ekrandakiStadyummenu.GetComponent<StadiumMenu>().Getalldatafrombuilding();
        }
    }
    public void Contractbittiginde()
    {
        contractvar = false;
        // Payout is the fee plus spectators times ticket price: 1000 + 5000 × 1 = 6000 at level 1.
        int seyircipara = Seyircigelen * Biletparasi;
        int finalpara = Contractparasi + seyircipara;
        myscoremanager.MoneyAddUpdate(finalpara);
  
        Activitesayisi = 0;   
        Seyircigelen = 0;
        kontracttimeleft = 0;
        // No menu may be open: none yet at Start, or the player has closed it.
        if (ekrandakiStadyummenu != null)
        {
            ekrandakiStadyummenu.GetComponent<StadiumMenu>().Getalldatafrombuilding();
        }
    }
    public void Contractolusturulduamasecilmedi(string firma,int para,int zaman,int tekrar,int Seyircisay)
    {
        gecicicontracttime = zaman;
        gecicifirmaadi = firma;
        gecicitekrar = tekrar;
        geciciseyirci = Seyircisay;
        gecicipara = para;
        varsecilmedi = true; ;
    }
    public void ReklamBasla(Sprite firmalogo,int Adpara, int Adzaman,int Adtekrar, int gereklisayirci,string Adname)
    {
        Adminseyirci = gereklisayirci;
        Adoffer = Adpara;
        Adresmi = firmalogo;
        Adismi = Adname;
        ADKalanzaman = Adzaman;
        Reklamtimer = Adzaman;
        Reklamvar = true;
        Reklambasladidevam = true;
        // Like ContractBasla, this requires the menu to be on screen.
        ekrandakiStadyummenu.GetComponent<StadiumMenu>().Getalldatafrombuilding();
    }
    public void Reklambittiginde()
    {
        // Adoffer is paid only when Reklamok is set; the ad state is cleared either way.
        if(Reklamok)
        {         
            myscoremanager.MoneyAddUpdate(Adoffer);        
        }
        Reklamvar = false;
        Reklamtimer = 0;
        Reklambasladidevam = false;
        Adresmi = null;
        // The name shown when no ad is running.
        Adismi = "No AD";
        if (ekrandakiStadyummenu != null)
        {
            ReklamButonuAktifet();
            ekrandakiStadyummenu.GetComponent<StadiumMenu>().Getalldatafrombuilding();
        }
    }
}
