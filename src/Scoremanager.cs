/*
 * Keeps the player's economy and progression in static fields (money, diamonds, energy, level,
 * experience and five material stocks) and shows them in UI texts and sliders. Start loads saved
 * money, diamonds and level from onlyONE.instance. It then sets the level-dependent caps through
 * limit and credits energy for the time spent away. Every material change goes through MalzemeEkle
 * or Malzemecikar, and both end in Depoguncelleme so the Depo totals match the statics.
 * ExperienceUpdate handles level-ups: it re-runs limit, refills energy and activates the station
 * unlocked at that level.
 */
using Firebase;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scoremanager : MonoBehaviour
{
    /// <summary>
    /// These are static, so they belong to the class and keep their values when this component is
    /// destroyed and created again.
    /// </summary>
    public static float Money;
    public static int Diamonds;
    public static int Energy = 100;
    /// <summary>
    /// Start copies this value into Energy.
    /// </summary>
    public static int Energyyedek = 100;
    public static int PlayerLevel;
    public static int Experience;
    public static int Lablevel = -1;
    public static int siparisiron;
    public static int siparisglass;
    public static int sipariswood;
    public static int siparisconcrete;
    public static int siparisbricks;

    public Inventory myinventory;
    public static float Benzinalisfiyati = 3.00f;
    public static float Benzinsatisfiyati = 3.25f;
    public static float carwashdailyincome;
    public static float gasstationdailyincome;
    public static float hoteldailyincome;
    public static int roomfiyati;

    //Remaining Stocks
    public static int iron = 1;
    public static int glass = 1;
    public static int bricks = 1;
    public static int concrete = 1;
    public static int wood = 1;
    public Text irontext;
    public Text glasstext;
    public Text brickstext;
    public Text concretetext;
    public Text woodtext;

    public Slider Energyslider;
    /// <summary>
    /// Experience needed to leave the current level, set by limit from PlayerLevel.
    /// </summary>
    int limitofLevel;
    public Text PlayerlevelTxt;
    public Slider Playerexperienceslider;
    public GameObject popupmenu;
    public GameObject canvas;
    public Text MoneyText;
    public Animator Moneyanimator;
    public Text EnergyText;
    public Animator Energyanimator;
    public Text EnergtimeText;
    public GameObject istasyon;
    public GameObject hotel;
    public istasyonslots Myistasyonslots;
    public istasyonslots MyHotelistasyonslots;
    public GameObject TrenistasyonuBtn;

    public Text DiamondsText;
    public GameObject NotenoughDiamond;

    public int energymax = 100;
    public Depo Mydepo;
    public Transform notenoughspacekonumu;

    //iron,glass,cement,wood,bricks//
    // Start is called before the first frame update

    void Start()
    {
        // Energy is restored before limit and the sliders read it.
        Energy = Energyyedek;
        // Must run before limit, because limit reads the PlayerLevel loaded here.
        loadedtextupdate();
        limit();
        if (PlayerLevel >= 3)
        {
            TrenistasyonuBtn.SetActive(true);
        }

        Myistasyonslots = istasyon.GetComponent<istasyonslots>();
        MyHotelistasyonslots = hotel.GetComponent<istasyonslots>();

        // energymax has just been set by limit, so the slider range follows the player's level.
        Energyslider.maxValue = energymax;
        Energyslider.value = Energy;

        MoneyText.text = "" + Money.ToString("0.00") + "$";
        EnergyText.text = "" + Energy + " / " + energymax;

        Playerexperienceslider.maxValue = limitofLevel;
        Playerexperienceslider.value = Experience;
        // Oyundisigecenzaman returns seconds; dividing by 60 gives whole minutes, and the sign is
        // flipped because EnergybarUpdate subtracts. Example: 900 s away gives -15, which adds 15
        // energy, capped at energymax.
        EnergybarUpdate(-TimeManager.sharedInstance.Oyundisigecenzaman() / 60);


    }
    // Update is called once per frame
    void Update()
    {
    }
    public void MalzemeEkle(int malno, int nekadar)
    {
        // Clamps the amount to the free space. Example: Maxmat 100, CurrentMat 95, nekadar 10
        // gives 5.
        if (Mydepo.Maxmat - Mydepo.CurrentMat < nekadar)
        {
            nekadar = Mydepo.Maxmat - Mydepo.CurrentMat;
        }
        // With no free space nothing is added and the not-enough-space message shows.
        if (Mydepo.Maxmat - Mydepo.CurrentMat > 0)
        {
            // 0 iron, 1 glass, 2 wood, 3 concrete, 4 bricks; any other number changes nothing, but
            // the depot is still resynced below.
            switch (malno)
            {
                case 0:
                    iron += nekadar;
                    irontext.text = "" + iron;
                    break;
                case 1:
                    glass += nekadar;
                    glasstext.text = "" + glass;
                    break;
                case 2:
                    wood += nekadar;
                    woodtext.text = "" + wood;
                    break;
                case 3:
                    concrete += nekadar;
                    concretetext.text = "" + concrete;
                    break;
                case 4:
                    bricks += nekadar;
                    brickstext.text = "" + bricks;
                    break;

            }
        }
        else
        {
            FloatingTextController.CreateFloatingEverything("notenoughspace");
        }
        Depoguncelleme();

    }
    /// <summary>
    /// No stock check is made, so the count drops by the full amount passed.
    /// </summary>
    public void Malzemecikar(int malno, int nekadar)
    {
        switch (malno)
        {
            case 0:
                iron -= nekadar;
                irontext.text = "" + iron;
                break;
            case 1:
                glass -= nekadar;
                glasstext.text = "" + glass;
                break;
            case 2:
                wood -= nekadar;
                woodtext.text = "" + wood;
                break;
            case 3:
                concrete -= nekadar;
                concretetext.text = "" + concrete;
                break;
            case 4:
                bricks -= nekadar;
                brickstext.text = "" + bricks;
                break;

        }
        Depoguncelleme();
    }
    public void Depoguncelleme()
    {
        // CurrentMat is rebuilt from the five counts, and MalzemeEkle's free-space check relies on
        // it.
        Mydepo.CurrentMat = iron + glass + wood + concrete + bricks;
        Mydepo.brickssayisi = bricks;
        Mydepo.concretesayisi = concrete;
        Mydepo.woodsayisi = wood;
        Mydepo.glasssayisi = glass;
        Mydepo.ironsayisi = iron;
    }
    /// <summary>
    /// A positive toenergy spends energy and a negative one adds it. The result is capped at
    /// energymax only from above. limit calls this with 0 just to refresh the display.
    /// </summary>
    public void EnergybarUpdate(int toenergy)
    {
        if (Energy <= energymax)
        {
            Energy -= toenergy;
            if (Energy > energymax)
            {
                Energy = energymax;
            }
        }
        // If Energy was already above the cap on entry, toenergy is skipped and Energy is only
        // clamped.
        if (Energy > energymax)
        {
            Energy = energymax;

        }
        Energyslider.value = Energy;
        EnergyText.text = "" + Energy + " / " + energymax;
        Energyanimator.SetTrigger("Basla");
    }
    public void DiamondtoEnegy(int kacdiamond)
    {
        if (Diamonds >= kacdiamond)
        {
            Diamondscikar(kacdiamond);
            // Example: 10 diamonds gives kactane10 = 2 and topla = 300/5 + 5*1 = 65 energy; 5
            // diamonds gives 30 + 0 = 30.
            var kactane10 = kacdiamond / 5;
            var topla = 30 * kacdiamond / 5 + 5 * (kactane10 - 1);

            EnergybarUpdate(-topla);


        }
        else
        {

            // Started by name; the coroutine shows the warning panel for one second.
            StartCoroutine("NotEnoughDiamond");
        }
    }
    public void DiamondsEkle(int AddDiamond)
    {
        Diamonds += AddDiamond;
        DiamondsText.text = "" + Diamonds;
    }
    public void Diamondscikar(int removeDiamond)
    {
        Diamonds -= removeDiamond;
        DiamondsText.text = "" + Diamonds;

    }
    public void loadedtextupdate()
    {
        // Overwrites the statics with the values held by onlyONE.instance.
        Money = onlyONE.instance.Moneyfromfirebase;
        Diamonds = onlyONE.instance.Diamondfromfirebase;
        PlayerLevel = onlyONE.instance.Levelfromfirebase;
        MoneyText.text = "" + Money.ToString("0.00") + "$";
        DiamondsText.text = "" + Diamonds;
        PlayerlevelTxt.text = "" + PlayerLevel;
        Myistasyonslots.Slotsactivate();
    }
    public void MoneyAddUpdate(float Addmoney)
    {
        Money += Addmoney;
        MoneyText.text = "" + Money.ToString("0.00") + "$";
        Moneyanimator.SetTrigger("Basla");

    }
    /// <summary>
    /// The name must match exactly; an unmatched name adds nothing, but BuildingIncome is still
    /// called.
    /// </summary>
    public void Dailyincome(string binaninadi, float binakazanci)
    {
        if (binaninadi == "Car Wash")
        {
            carwashdailyincome += binakazanci;

        }
        if (binaninadi == "Gas Station")
        {
            gasstationdailyincome += binakazanci;

        }
        if (binaninadi == "Hotel")
        {
            hoteldailyincome += binakazanci;

        }

        myinventory.BuildingIncome();

    }
    public void ExperienceUpdate(int Addexperience)
    {
        Experience += Addexperience;
        // Only one level per call, and leftover experience is dropped. Example: limit 10,
        // Experience 8, add 5 gives level 1 with Experience 0.
        if (Experience >= limitofLevel)
        {
            PlayerLevel += 1;
            Soundmanager.Playsound("Upgraded");
            var newmenu = Instantiate(popupmenu);
            newmenu.transform.SetParent(canvas.transform, false);
            // Levels 1 to 3 each activate their station and show its unlock text; level 4 and
            // above show a generic level-up text.
            if (PlayerLevel == 1)
            {
                newmenu.GetComponent<MenuPOPscript>().Unlockedtext(LocalizationManager.instance.UpdateOnlyOneText("gasactivated"));
                Myistasyonslots.Slotsactivate();

            }
            if (PlayerLevel == 2)
            {
                newmenu.GetComponent<MenuPOPscript>().Unlockedtext(LocalizationManager.instance.UpdateOnlyOneText("hotelactivated"));
                MyHotelistasyonslots.Slotsactivate();
            }
            if (PlayerLevel == 3)
            {
                newmenu.GetComponent<MenuPOPscript>().Unlockedtext(LocalizationManager.instance.UpdateOnlyOneText("trainactivated"));
                TrenistasyonuBtn.SetActive(true);
            }
            if (PlayerLevel >= 4)
            {
                newmenu.GetComponent<MenuPOPscript>().Unlockedtext(LocalizationManager.instance.UpdateOnlyOneText("levelup"));
            }




            // Must run before the slider range below, because it sets the new limitofLevel and
            // energymax.
            limit();

            Experience = 0;

            // A level-up refills energy to the new maximum.
            Energy = energymax;
            Energyslider.maxValue = energymax;
            Energyslider.value = Energy;


            Playerexperienceslider.maxValue = limitofLevel;

        }
        Playerexperienceslider.value = Experience;

        PlayerlevelTxt.text = "" + PlayerLevel;
        EnergyText.text = "" + Energy + " / " + energymax;

    }
    void limit()
    {
        // Level 3, for example, needs 40 experience and caps energy at 160. Above level 10 no case
        // matches, so the previous values stay.
        switch (PlayerLevel)
        {
            case 0:
                limitofLevel = 10;
                energymax = 100;
                break;
            case 1:
                limitofLevel = 15;
                energymax = 120;
                EnergybarUpdate(0);

                break;
            case 2:
                limitofLevel = 25;
                energymax = 140;
                EnergybarUpdate(0);

                break;
            case 3:
                limitofLevel = 40;
                energymax = 160;
                EnergybarUpdate(0);

                break;
            case 4:
                limitofLevel = 50;
                energymax = 180;
                EnergybarUpdate(0);

                break;
            case 5:
                limitofLevel = 65;
                energymax = 200;
                EnergybarUpdate(0);

                break;
            case 6:
                limitofLevel = 85;
                energymax = 220;
                EnergybarUpdate(0);

                break;
            case 7:
                limitofLevel = 110;
                energymax = 240;
                EnergybarUpdate(0);

                break;
            case 8:
                limitofLevel = 140;
                energymax = 260;
                EnergybarUpdate(0);

                break;
            case 9:
                limitofLevel = 170;
                energymax = 280;
                EnergybarUpdate(0);

                break;
            case 10:
                limitofLevel = 200;
                energymax = 300;
                EnergybarUpdate(0);

                break;


        }
    }
    /// <summary>
    /// The panel is hidden again after one second of scaled time.
    /// </summary>
    public IEnumerator NotEnoughDiamond()
    {
        NotenoughDiamond.gameObject.SetActive(true);
        Soundmanager.Playsound("Yok");
        yield return new WaitForSeconds(1);
        NotenoughDiamond.gameObject.SetActive(false);
    }

}
