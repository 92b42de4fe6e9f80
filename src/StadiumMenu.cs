/*
 * Copies the static Stadium state into the stadium menu's texts, slider and buttons. It does this
 * on Start and every time the menu is enabled. Update keeps the two countdowns current only while
 * a contract or ad is active. The buttons open the contract offer or the ad menu, or close this
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class StadiumMenu : MonoBehaviour
{
    public Text StadLEvelTxt;
    public Text TimerText;
    public Image reklamresmi;
    public Text AdName;
    public Text StadKapasiteText;
    public Button reklamiste;
    public Button contractiste;
    public Text Contractfirmasi;
    public Text Contractremaining;
    public GameObject offerMenu;
    public Slider periodslider;
    public Text Gelenseyirci;
    public GameObject MYmenumanager;
    // Start is called before the first frame update
    void Start()
    {
        Getalldatafrombuilding();
    }
    private void OnEnable()
    {
        // Looked up by name on each enable, so the object must be named "Menu_Menager".
        MYmenumanager = GameObject.Find("Menu_Menager");
        Getalldatafrombuilding();
    }

    // Update is called once per frame
    void Update()
    {
        if (Stadium.contractvar)
        {
            Contractremaining.text = "" + Stadium.kontracttimeleft;
        }
        if (Stadium.Reklamvar)
        {
            TimerText.text = "" + Stadium.ADKalanzaman;
        }
    }
    public void Getalldatafrombuilding()
    {
        AdName.text = Stadium.Adismi;
        reklamresmi.sprite = Stadium.Adresmi;
        StadLEvelTxt.text = "" + Stadium.StadLevel;
        StadKapasiteText.text = "" + Stadium.StadKapasitesi;
        Contractfirmasi.text = Stadium.Contractcompany;

        // The slider shows how many of the contract's repetitions are done.
        periodslider.maxValue = Stadium.Contracttekrari;
        periodslider.value = Stadium.Activitesayisi;
        Gelenseyirci.text = "" + Stadium.Seyircigelen;


        // Asking for a contract or an ad is disabled while one is active.
        if (Stadium.contractvar)
        {
            contractiste.interactable = false;
        }
        else
        {
            contractiste.interactable = true;
        }
        if (Stadium.Reklamvar)
        {
            reklamiste.interactable = false;
        }
        else
        {
            reklamiste.interactable = true;
        }

    }
    public void ContractMenusuac()
    {
        Getalldatafrombuilding();
        // Spawned beside this menu, under the same parent, and set up immediately.
        var newmenu = Instantiate(offerMenu, this.gameObject.transform.parent);
        newmenu.GetComponent<Contractcreator>().Settingcontract();
    }
    public void Reklammenusuac()
    {
        MYmenumanager.GetComponent<Menumanager>().Reklammenuac();
    }
    public void Menusyusil()
    {
        Destroy(this.gameObject);
    }

}
