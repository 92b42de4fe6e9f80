/*
 * Runs a warehouse menu where stored building materials can be sold. Menuolustur spawns the menu
 * and one slot for each material with a positive count. Clicking a slot selects it and enables the
 * plus, minus and sell buttons, which set a quantity capped at that material's count. Selling pays
 * quantity times unit price through Scoremanager, removes that amount by material ID, then
 * rebuilds the slots. Capacity, upgrade price and level are recomputed by degerleriguncelle, and
 * DepoLevel is static, so every Depo shares it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Depo : MonoBehaviour
{

    public GameObject Depomenu;
    public GameObject Materialslot;
    public Transform Menukonumu;
    public int Maxmat;
    public int CurrentMat;
    public int UpgradePrice;
    public static int DepoLevel;
    public bool Canupgrade;
    public Scoremanager myscoremanager;
    GameObject gecicimenu;
    public int ironsayisi;
    public int glasssayisi;
    public int concretesayisi;
    public int woodsayisi;
    public int brickssayisi;
    public int satissayisi;
    /// <summary>
    /// Holds the unit price of the selected material, not a total.
    /// </summary>
    public float satisparasi;
    public bool clicked;
    int secilimatsayisi;
    int secilimatID;
    materialslot secilimatslot;

    public Sprite iron;
    float ironprice = 0.30f;
    public Sprite bricks;
    float bricksprice = 0.10f;
    public Sprite glass;
    float glassprice = 0.20f;
    public Sprite concrete;
    float concretprice = 0.20f;
    public Sprite wood;
    float woodprice = 0.30f;
    public Sprite bos;

    /// <summary>
    /// Indexed by material ID: 0 iron, 1 glass, 2 wood, 3 concrete, 4 bricks. The same IDs are
    /// passed to Malzemecikar.
    /// </summary>
    GameObject[] geciciMatslotlari = new GameObject[5];



    // Start is called before the first frame update
    void Start()
    {
        degerleriguncelle();
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }


    public void Menuolustur()        
    {
        degerleriguncelle();
        // A fresh menu is spawned under Menukonumu on each call.
        gecicimenu = Instantiate(Depomenu, Menukonumu);
        gecicimenu.SetActive(true);
        gecicimenu.GetComponent<DepoMenu>().Matresmi.sprite = bos;
        gecicimenu.GetComponent<DepoMenu>().Menudekiler(Maxmat ,CurrentMat,UpgradePrice,Canupgrade,this,DepoLevel);
        gecicimenu.GetComponent<DepoMenu>().MinusBtn.onClick.AddListener(minusclicked);
        gecicimenu.GetComponent<DepoMenu>().PlusBtn.onClick.AddListener(plusclicked);
        gecicimenu.GetComponent<DepoMenu>().SellBtn.onClick.AddListener(SellClicked);
        // The three buttons stay disabled until a slot is clicked, since no material or price is
        // selected yet.
        gecicimenu.GetComponent<DepoMenu>().MinusBtn.interactable = false;
        gecicimenu.GetComponent<DepoMenu>().PlusBtn.interactable = false;
        gecicimenu.GetComponent<DepoMenu>().SellBtn.interactable = false;
        Slotlariolustur();
    }

    /// <summary>
    /// The listeners capture this object, so the count and slot they pass are read from the fields
    /// at click time.
    /// </summary>
    public void Slotlariolustur()
    {
        degerleriguncelle();

        if(brickssayisi > 0)
        {
            geciciMatslotlari[4] = Instantiate(Materialslot, gecicimenu.GetComponent<DepoMenu>().MatSlotlarburaya);
            geciciMatslotlari[4].GetComponent<materialslot>().Matimage.sprite = bricks;
            geciciMatslotlari[4].GetComponent<materialslot>().Matsayisitext.text = string.Empty + brickssayisi;                      
            geciciMatslotlari[4].GetComponent<Button>().onClick.AddListener(()=>{ Slotclicked(bricks, brickssayisi, bricksprice, 4 , geciciMatslotlari[4].GetComponent<materialslot>()); });
        }


        if (ironsayisi > 0)
        {
            geciciMatslotlari[0] = Instantiate(Materialslot, gecicimenu.GetComponent<DepoMenu>().MatSlotlarburaya);
            geciciMatslotlari[0].GetComponent<materialslot>().Matimage.sprite = iron;
            geciciMatslotlari[0].GetComponent<materialslot>().Matsayisitext.text = string.Empty + ironsayisi;
            geciciMatslotlari[0].GetComponent<Button>().onClick.AddListener(() => { Slotclicked(iron, ironsayisi, ironprice, 0 , geciciMatslotlari[0].GetComponent<materialslot>()); });
        }

        if (concretesayisi > 0)
        {
            geciciMatslotlari[3] = Instantiate(Materialslot, gecicimenu.GetComponent<DepoMenu>().MatSlotlarburaya);
            geciciMatslotlari[3].GetComponent<materialslot>().Matimage.sprite = concrete;
            geciciMatslotlari[3].GetComponent<materialslot>().Matsayisitext.text = string.Empty + concretesayisi;
            geciciMatslotlari[3].GetComponent<Button>().onClick.AddListener(() => { Slotclicked(concrete, concretesayisi, concretprice, 3 ,geciciMatslotlari[3].GetComponent<materialslot>()); });
        }


        if (glasssayisi > 0)
        {
            geciciMatslotlari[1] = Instantiate(Materialslot, gecicimenu.GetComponent<DepoMenu>().MatSlotlarburaya);
            geciciMatslotlari[1].GetComponent<materialslot>().Matimage.sprite = glass;
            geciciMatslotlari[1].GetComponent<materialslot>().Matsayisitext.text = string.Empty + glasssayisi;
            geciciMatslotlari[1].GetComponent<Button>().onClick.AddListener(() => { Slotclicked(glass, glasssayisi, glassprice, 1 ,geciciMatslotlari[1].GetComponent<materialslot>()); });
        }

        if (woodsayisi > 0)
        {
            geciciMatslotlari[2] = Instantiate(Materialslot, gecicimenu.GetComponent<DepoMenu>().MatSlotlarburaya);
            geciciMatslotlari[2].GetComponent<materialslot>().Matimage.sprite = wood;
            geciciMatslotlari[2].GetComponent<materialslot>().Matsayisitext.text = string.Empty + woodsayisi;
            geciciMatslotlari[2].GetComponent<Button>().onClick.AddListener(() => { Slotclicked(wood, woodsayisi, woodprice, 2 ,geciciMatslotlari[2].GetComponent<materialslot>()); });
        }

        // With no material left, the sell button is hidden rather than only disabled.
        if(woodsayisi <= 0 && ironsayisi <= 0 && glasssayisi <= 0 && brickssayisi <= 0 && concretesayisi <= 0 )
        {
            gecicimenu.GetComponent<DepoMenu>().SellBtn.gameObject.SetActive(false);
        }

       

        clicked = false;
        
    }

    /// <summary>
    /// Called from a slot's listener with that material's sprite, count, unit price, ID and slot
    /// component.
    /// </summary>
    public void Slotclicked(Sprite resim, int matsayisi, float matfiyati ,int ID ,materialslot kendisi)
    {
        clicked = true;
        gecicimenu.GetComponent<DepoMenu>().MinusBtn.interactable = true;
        gecicimenu.GetComponent<DepoMenu>().PlusBtn.interactable = true;
        gecicimenu.GetComponent<DepoMenu>().SellBtn.interactable = true;
        gecicimenu.GetComponent<DepoMenu>().Matresmi.sprite = resim;
        // The selected count caps the plus button, matfiyati is the unit price, and the quantity
        // starts again from 0 for the newly selected material.
        secilimatsayisi = matsayisi;
        satisparasi = matfiyati;
        satissayisi = 0;
        gecicimenu.GetComponent<DepoMenu>().Adet.text = string.Empty + satissayisi;
        gecicimenu.GetComponent<DepoMenu>().Kananilacakpara.text = string.Empty + satissayisi * satisparasi + "$";
        secilimatID = ID;
        secilimatslot = kendisi;
    }

    /// <summary>
    /// Plus stops at the selected material's count and minus stops at 0, so the sale quantity stays
    /// between 0 and the count.
    /// </summary>
    public void plusclicked()
    {
        if(satissayisi < secilimatsayisi)
        satissayisi++;
        SatisTextguncelleme();
        
    }
    public void minusclicked()
    {
        if(satissayisi>0)
        satissayisi--;
        SatisTextguncelleme();
    }

    /// <summary>
    /// Does nothing until a slot is selected. Selling 10 iron at 0.30 adds 3 to money, then removes
    /// 10 from ID 0.
    /// </summary>
    public void SellClicked()
    {
        if(clicked == true)
        {
            myscoremanager.MoneyAddUpdate(satissayisi * satisparasi);
            myscoremanager.Malzemecikar(secilimatID, satissayisi);
            satissayisi = 0;
            degerleriguncelle();
            // All five slots are destroyed and rebuilt, so counts and slot visibility follow the
            // stock after the sale.
            for(int a = 0 ; a <5 ; a++)
            {
                Destroy(geciciMatslotlari[a]);
            }

            // clicked is cleared before SatisTextguncelleme, so that call disables the three
            // buttons again.
            clicked = false;
            Slotlariolustur();
            gecicimenu.GetComponent<DepoMenu>().Kananilacakpara.text = "0$";
            SatisTextguncelleme();
            satissayisi = 0;
            gecicimenu.GetComponent<DepoMenu>().Matresmi.sprite = bos;
            secilimatslot = null;
        }
    }

    /// <summary>
    /// Writes the quantity, its value with a dollar sign, and the selected count to the chosen
    /// slot. This needs secilimatslot to be set, which Slotclicked does.
    /// </summary>
    public void SatisTextguncelleme()
    {
        gecicimenu.GetComponent<DepoMenu>().Adet.text = string.Empty + satissayisi;
        gecicimenu.GetComponent<DepoMenu>().Kananilacakpara.text = string.Empty + satissayisi * satisparasi + "$";
        secilimatslot.Matsayisitext.text = string.Empty + secilimatsayisi;
        if(clicked == false)
        {
            gecicimenu.GetComponent<DepoMenu>().MinusBtn.interactable = false;
            gecicimenu.GetComponent<DepoMenu>().PlusBtn.interactable = false;
            gecicimenu.GetComponent<DepoMenu>().SellBtn.interactable = false;
        }
    }

    public void degerleriguncelle()
    {
        // Capacity grows by 5 per level from 40, and an upgrade costs 100 plus 100 times the level
        // squared. Level 2 gives a capacity of 50 and a price of 500.
        Maxmat = DepoLevel * 5 + 40;
        myscoremanager.Depoguncelleme();
        UpgradePrice = 100 + (100 * DepoLevel * DepoLevel); 
        // Money must exceed the price strictly; equal money leaves upgrading off.
        if(Scoremanager.Money > UpgradePrice)
        {
            Canupgrade = true;
        }
        else
        {
            Canupgrade = false;
        }
        // The menu refresh is skipped while no menu exists, as when Start calls this.
        if(gecicimenu !=null)
        gecicimenu.GetComponent<DepoMenu>().Menudekiler(Maxmat, CurrentMat, UpgradePrice, Canupgrade, this , DepoLevel);
    }

    /// <summary>
    /// The charge uses UpgradePrice from the old level, because it is recomputed only afterwards:
    /// going from level 2 to 3 costs 500. Nothing here checks Canupgrade; the menu's upgrade button
    /// is made interactable from it.
    /// </summary>
    public void Depoupgrade()
    {
        DepoLevel++;
        myscoremanager.MoneyAddUpdate(-UpgradePrice);
        degerleriguncelle();
    }

    public void DestroyMenu()
    {
        Destroy(gecicimenu);
    }

}
