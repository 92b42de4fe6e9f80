/*
 * Runs a land plot's button. An unowned plot opens a buy menu, and once bought the same button
 * opens the shared build menu. Buying takes Arazidegeri from the static Scoremanager.Money. Each
 * opening of the build menu points all of its option buttons at this plot. A click passes that
 * option's Sureofinsaat and label to the EklenenBina on this object, destroys the option and hides
 * the plot button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Arazi : MonoBehaviour
{
    public GameObject AraziBtn;
    public bool Arazialindi;
    public bool AraziyePlaneklendi;
    int Araziyeekliplan;
    public int AraziID,Arazilevel;
    Image Araziimage;
    public int Arazidegeri;
    public Sprite Build;
    public Canvas Mycanvas;
    public GameObject Menuprefab;
    public GameObject MenuBuildinekleprefab;
    Scoremanager myscoremanager;
    Menumanager Mymenumanager;
    private GameObject prefabgecici;//Instantiate etmemiz icin gerekli
                                      
    // Start is called before the first frame update
    void Start()
    {
        // Level -1 means unbought and 0 means bought; any other level leaves Arazialindi as it was
        // serialized or set by a load.
        if (Arazilevel == -1)
        {
            Arazialindi = false;
        }
        if (Arazilevel == 0)
        {
            Arazialindi = true;
        }
        myscoremanager = FindObjectOfType<Scoremanager>();
        Mymenumanager = FindObjectOfType<Menumanager>();

        if (Arazialindi)
        {
            // An owned plot's button opens the build menu, as after buying.
            AraziBtn.GetComponent<Image>().sprite = Build;
            AraziBtn.GetComponent<Button>().onClick.AddListener(PlanekleMenusu);
        }
        else
        {
            // An unowned plot's button opens the buy menu.
            AraziBtn.GetComponent<Button>().onClick.AddListener(AraziMenusu);
        }

    }

    // Update is called once per frame
    void Update()
    {

       
    }

    public void Arazisatinal()
    {
        // The price is checked against the static balance. On success the money is taken and the
        // buy menu destroyed. The button's listener then switches from AraziMenusu to
        // PlanekleMenusu, so the next click opens the build options instead of the buy menu.
        if(Scoremanager.Money>= Arazidegeri)
        {
            myscoremanager.MoneyAddUpdate(-Arazidegeri);
            Arazialindi = true;
            Arazilevel = 0;
            Menuyusil();
            AraziBtn.GetComponent<Button>().onClick.RemoveListener(AraziMenusu);
            AraziBtn.GetComponent<Image>().sprite = Build;
            AraziBtn.GetComponent<Button>().onClick.AddListener(PlanekleMenusu);
        }
        else
        {
            FloatingTextController.CreateNotEnoughMoney();
        }
    }
    public void Menuyusil()
    {
        Destroy(prefabgecici);
    }
    public void AraziMenusu()
    {
        // Each call makes a fresh copy of the buy menu under Mycanvas; SetParent with false keeps
        // the prefab's local layout, and prefabgecici keeps only this latest copy for Menuyusil to
        // destroy.
        prefabgecici = Instantiate(Menuprefab);
        prefabgecici.transform.SetParent(Mycanvas.transform, false);
        // The child path ust/textpan/pricetext must exist in the prefab, or Find returns null
        // before the price text is set.
        prefabgecici.transform.Find("ust").Find("textpan").Find("pricetext").GetComponent<Text>().text = "" + Arazidegeri;
        prefabgecici.transform.Find("Yes_Btn").GetComponent<Button>().onClick.AddListener(Arazisatinal);
        prefabgecici.transform.Find("No_Btn").GetComponent<Button>().onClick.AddListener(Menuyusil);
        Soundmanager.Playsound("MenuAc");
    }
    public void PlanekleMenusu()
    {
        Mymenumanager.Panelackapa(MenuBuildinekleprefab);
        // Every AddnuildingBtn under the menu is reactivated and pointed at this plot, including
        // options hidden by an earlier opening.
        if(MenuBuildinekleprefab.GetComponentInChildren<AddnuildingBtn>() != null)
        {
            AddnuildingBtn[] AddnuildinArray = MenuBuildinekleprefab.GetComponentsInChildren<AddnuildingBtn>();

            foreach (AddnuildingBtn item in AddnuildinArray)
            {
                item.gameObject.SetActive(true);
                item.Arazi = this.gameObject;
                // The listener of an earlier opening, from this plot or another, is removed first,
                // so a click builds only on the plot that opened the menu.
                item.BtnAdd.onClick.RemoveAllListeners();
                // The lambda captures the loop variable, which C# gives a fresh copy per
                // iteration, so each button passes its own option object.
                item.BtnAdd.onClick.AddListener(() => { Insaatbaslasin(item.gameObject); });
            }
        }
    }

    /// <summary>
    /// Called from an option button; the option object is destroyed afterwards, so that option is
    /// gone from the shared menu for every plot.
    /// </summary>
    public void Insaatbaslasin(GameObject plantodelete)
    {
        GetComponent<EklenenBina>().insaatbaslasin(plantodelete.GetComponent<AddnuildingBtn>().Sureofinsaat);
        GetComponent<EklenenBina>().Binaname = plantodelete.GetComponent<AddnuildingBtn>().BtnText.text;
        Destroy(plantodelete);
        AraziBtn.SetActive(false);
        Mymenumanager.Menukapat(MenuBuildinekleprefab);
        AraziyePlaneklendi = true;
    }


}
