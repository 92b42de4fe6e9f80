/*
 * Runs a gas station building: its fuel tank, its pumps and slots, and its pop-up menu. Start
 * reads the sibling Bina's owned and rented flags and either sets up the station or shows only the
 * first pump. Setup hooks the building button to open the menu. Upgrades and tank changes go
 * through FuelSlideriayarla, which refreshes the tank slider and, while a menu is open, rebuilds
 * it so its figures stay current. gecicimenu is shared by the opening, closing and upgrade
 * methods, and BenzinSlot feeds sales in through TankFuelcikar and Dailyincomehesaplayici.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BenzinIstasyonu : MonoBehaviour
{
    public GameObject[] pompas;
    public Transform menukonumu;
    public int Aktifslotsayisi;
    /// <summary>
    /// Slot objects from the sibling istasyonslots; indices 0 to Aktifslotsayisi-1 are the active
    /// ones.
    /// </summary>
    istasyonslots Myistasyonslots; 
    public int Tankcapacity;
    public int Tankcurrent=2000;
    public Slider Tankslider;
    public Button BinaButton;
    public GameObject GasstationMenu;
    public GameObject FuelBuymenu;
    public float dailyincome;
    public float dailycost;
    public bool owned;
    public bool Rented;
    public Scoremanager Myscoremanager;
    /// <summary>
    /// The menu instance opened last, or null if none has been opened yet.
    /// </summary>
    GameObject gecicimenu;
    // Start is called before the first frame update

    void Start()
    {
        Myistasyonslots = GetComponent<istasyonslots>();
        Myscoremanager = FindObjectOfType<Scoremanager>();
        // A Bina component must sit on the same GameObject; each check below reads it.
        if (GetComponent<Bina>().Owned)
        { satinalindi(); }
        if (GetComponent<Bina>().Rented)
        { kiralandi(); }
        // An unowned, unrented station still shows pump 0, but it has no active slots and no menu
        // button.
        if (GetComponent<Bina>().Rented == false && GetComponent<Bina>().Owned == false)
        { pompas[0].SetActive(true); }
    }
    public void Tankcapasitesiarttir()
    {
        // The comparison is strict, so exactly 5000 money is refused; the menu text and slider are
        // refreshed either way.
        if(Scoremanager.Money>5000)
        {
            Tankcapacity += 1000;
            Myscoremanager.MoneyAddUpdate(-5000);
        }
        // gecicimenu must be set here, which holds when the call comes from the open menu's
        // capacity button.
        gecicimenu.GetComponent<GasstationMenu>().TankCapacity.text = Tankcapacity.ToString();
        FuelSlideriayarla();
    }
    public void TankFuelAdd(int litre)
    {
        Tankcurrent =Tankcurrent+litre;
        // Excess is dropped: 1800 + 500 with capacity 2000 leaves 2000.
        if(Tankcurrent>Tankcapacity)
        {
            Tankcurrent = Tankcapacity;
        }
        FuelSlideriayarla();
    }
    public void TankFuelcikar(int litre)
    {
        // There is no lower bound here; a negative level is only shown as zero on the slider.
        Tankcurrent = Tankcurrent - litre;
        FuelSlideriayarla();
    }
    public void satinalindi()
    {
        owned = true;
        // Buying overrides a rental on the Bina side.
        GetComponent<Bina>().Rented = false;
        BenzinistasyonSettings();
    }
    public void kiralandi()
    {
        Rented = true;
        BenzinistasyonSettings();
    }
    public void BenzinistasyonSettings()
    {
        BinaButton.onClick.AddListener(Benzinistasyonmenusuac);
        FuelSlideriayarla();
        // Slots come in pairs per pump: 4 active slots light slots 0 to 3 and pumps 0 and 1.
        for (int i = 0; i < Aktifslotsayisi; i++)
        {
            Myistasyonslots.Slots[i].SetActive(true);
        }
        for (int i = 0; i < Aktifslotsayisi / 2; i++)
        {
            pompas[i].SetActive(true);
        }

    }
    void FuelSlideriayarla()
    {
        // Integer percent, truncated before it reaches the float slider: 1500 of 2000 gives 75,
        // and 1999 of 2000 gives 99. Tankcapacity must be nonzero.
        Tankslider.value = 100 * Tankcurrent / Tankcapacity;
        if(Tankslider.value<=0)
        {
            Tankslider.value = 0;
        }

        // Closing and reopening rebuilds the menu from the new tank numbers.
        if (gecicimenu != null)
        {
            Benzinistasyonmenusukapa();
            Benzinistasyonmenusuac();
        }
    }
    /// <summary>
    /// On the first call of a new day, income is reset to minus the daily cost and the day is
    /// saved; that call's income and each later one on the same day are then added.
    /// </summary>
    public void Dailyincomehesaplayici(float gelir)
    {
        // PlayerPrefs returns 0 for a key never saved, so the first call on a positive date starts
        // a new day.
        int a=PlayerPrefs.GetInt("Satinalindigizaman");
        int today=TimeManager.sharedInstance.getCurrentDateNow();
        if(today>a)
        {
            dailyincome = -dailycost;
            PlayerPrefs.SetInt("Satinalindigizaman", today);
            a = today;
        }
        // After a reset, a equals today, so the resetting call also adds its own gelir. If today
        // is before the stored day, nothing is added.
        if(today==a)
        {
            dailyincome += gelir;
        }
    }
    public void AddBenzinslot()
    {
        // Each purchase costs 1500 and adds one pump with its two slots.
        if (Scoremanager.Money > 1500)
        {
            Myscoremanager.MoneyAddUpdate(-1500);
            Aktifslotsayisi += 2;
            // Eight slots is the ceiling; at 8 the menu hides the add-slot panel.
            if(Aktifslotsayisi>8)
            { Aktifslotsayisi = 8; }
            else
            {
                // The new pair is the last two indices: going from 4 to 6 activates slots 4 and 5
                // and pump 2 (6/2-1).
                Myistasyonslots.Slots[Aktifslotsayisi - 2].SetActive(true);
                Myistasyonslots.Slots[Aktifslotsayisi - 1].SetActive(true);
                pompas[Aktifslotsayisi / 2-1].SetActive(true);
                Benzinistasyonmenusukapa(); Benzinistasyonmenusuac();
            }

        }
        
    }
    
    public void Benzinistasyonmenusuac()
    {
        // A new menu is made each call; one already open is closed first, so gecicimenu is always
        // the one on screen.
        if (gecicimenu != null)
        {
            Benzinistasyonmenusukapa();
        }
        gecicimenu=Instantiate(GasstationMenu, menukonumu);
        // The percent argument uses the same integer formula as the slider.
        gecicimenu.GetComponent<GasstationMenu>().Menusetup(Tankcapacity.ToString(), Tankcurrent.ToString(), dailyincome.ToString(), Aktifslotsayisi, 100 * Tankcurrent / Tankcapacity,Rented,this.gameObject.GetComponent<Bina>().Binadegeri);
        gecicimenu.GetComponent<GasstationMenu>().Addcapacitybutton.onClick.AddListener(()=> Tankcapasitesiarttir());
        gecicimenu.GetComponent<GasstationMenu>().closebutton.onClick.AddListener(()=> Benzinistasyonmenusukapa());
        // The fuel-buy panel is parented to this menu, so it is removed along with the menu.
        gecicimenu.GetComponent<GasstationMenu>().MenuFuelBuy.onClick.AddListener(()=>Buyfuel(gecicimenu));
        if (Aktifslotsayisi < 8)
        {
            gecicimenu.GetComponent<GasstationMenu>().Addslotsbutton.onClick.AddListener(() => AddBenzinslot());
        }
        else { gecicimenu.GetComponent<GasstationMenu>().Addslotpaneli.SetActive(false); }
    }
    public void Buyfuel(GameObject MEnuofbenzin)
    {
        GameObject a=Instantiate(FuelBuymenu, MEnuofbenzin.transform);
        a.GetComponent<FuelBuy>().InputOK.onClick.AddListener(a.GetComponent<FuelBuy>().Okbuttonpressed);
        
    }
    public void Benzinistasyonmenusukapa()
    {
        gecicimenu.GetComponent<GasstationMenu>().Addcapacitybutton.onClick.RemoveListener(()=> Tankcapasitesiarttir());
        gecicimenu.GetComponent<GasstationMenu>().closebutton.onClick.RemoveListener(()=> Benzinistasyonmenusukapa());
        // Destruction waits 0.1 s, and gecicimenu keeps pointing at the object until then.
        Destroy(gecicimenu,0.1f);
        
    }
}
