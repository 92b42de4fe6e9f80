using UnityEngine;
using UnityEngine.UI;

public class Carwash : MonoBehaviour
{
    public Transform menukonumu;
    public Button BinaButton;
    public GameObject CarwashMenu;
    public float dailyincome; 
    public float dailycost;
    public int yikananaracsayisi;
    public int ucret;
    public bool owned;
    public bool Rented;
    public Scoremanager Myscoremanager;
    GameObject gecicimenu;


    // Start is called before the first frame update
    void Start()
    {
        // satinalindi clears Bina.Rented, so an owned building never also runs kiralandi here.
        if(GetComponent<Bina>().Owned )
        {
            satinalindi();
        }
        if(GetComponent<Bina>().Rented)
        {
            kiralandi();
        }

    }

  
    // Update is called once per frame
    void Update()
    {
        
    }

    public void Carwashmenusuac()
    {
        // A menu already open is closed first, so gecicimenu is always the one on screen. The menu
        // is spawned under menukonumu and filled with the same values whether the building is
        // owned or rented.
        if (gecicimenu != null)
        {
            Menukapa();
        }
        gecicimenu = Instantiate(CarwashMenu, menukonumu);
        if(gameObject.GetComponent<Bina>().Owned )
        {
            gecicimenu.GetComponent<Carwashmenu>().Menusetup(yikananaracsayisi, ucret, dailycost);
        }
        if (gameObject.GetComponent<Bina>().Rented)
        {
            gecicimenu.GetComponent<Carwashmenu>().Menusetup(yikananaracsayisi, ucret, dailycost);
        }
        gecicimenu.GetComponent<Carwashmenu>().CloseBtn.onClick.AddListener(() => { Menukapa(); });
    }

    public void Menukapa()
    {
        gecicimenu.GetComponent<Carwashmenu>().CloseBtn.onClick.RemoveListener(Menukapa);
        // Destruction is delayed by 0.1 seconds.
        Destroy(gecicimenu, 0.1f);
    }
    public void satinalindi()
    {
        owned = true;
        GetComponent<Bina>().Rented = false;
        // The daily cost comes from Bina's buy cost here and its rent cost in kiralandi.
        dailycost = gameObject.GetComponent<Bina>().DailycostBUY;
        carwashSettings();
    }

    public void kiralandi()
    {
        Rented = true;
        dailycost = gameObject.GetComponent<Bina>().DailycostRent;
        carwashSettings();
    }

    public void carwashSettings()
    {
        // Until the building is owned or rented, the building button has no car wash menu
        // listener.
        BinaButton.onClick.AddListener(Carwashmenusuac);
    }
}
