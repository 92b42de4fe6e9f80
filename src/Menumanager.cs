/*
 * Opens and closes the game's menus and loads the main game scene. menuler, filled in Start, lists
 * the in-game menus that Menukapayanacan hides together, so most openers close them all first and
 * then show one. The building, repair and purchase menus rewire their confirm buttons to the
 * chosen building each time they open, and they strip those listeners when closed. Volume is kept
 * in PlayerPrefs under "volume" and pushed to the Soundmanager's audio mixer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menumanager : MonoBehaviour
{
    public GameObject EnergyMenu;
    public GameObject yikamaMenu;
    public GameObject istasyonMenu;

    public GameObject exitMenu;
    public GameObject BuyMenu;
    public GameObject HotelMenu;
    public GameObject BuyMalzemeMenu;
    public GameObject DiamondtoEnerMenu;
    public GameObject ReklamMenu;
    public GameObject[] menuler;
    public GameObject[] Buyslidingmenus;
    public Canvas canvasmenus;
    public GameObject MainMenu;
    public GameObject OptionsMenu;
    public GameObject SoundMenu;
    public GameObject Aboutmenu;

    public Slider Soundslider;
    public Slider Soundslideriki;
    public Soundmanager mysoundmanager;

    public Slider myslider;
    public GameObject loadingscreen;
    public Text progtext;

    public GameObject CurrentMenu;

    public GameObject OfflineMenu;

    public GameObject AraziMEnu;
    public GameObject BinaekleMenu;
    public GameObject Fixmenu;
    public GameObject FixBtn;
    int Arazifiyati;

    public GameObject Inventorymenu;

    public Animator inventanimator;

    //BinaKalınacakmenu
    public GameObject BuyBinamenu;
    public Text Buywhat;
    public Text Howmuch;
    public Text Binakiradegeri;
    public Image Binaresmi;
    public Button Yesbuybina;
    public Button Yesrentbina;
    public Text dailycostBUY;
    public Text dailycostRENT;
    public Malzemetotalcost mymalzemetotalcost;
    public GameObject panelsiparis;
    public GameObject panelBuy;
    public uyegiris myuyegiris;

    // Start is called before the first frame update
    void Start()
    {
        // Only scene 0 shows Soundslider, which is restored from the saved volume.
        // PlayerPrefs.GetFloat returns 0 when no value has been saved.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            Soundslider.value = PlayerPrefs.GetFloat("volume");
        }

        if (loadingscreen != null)
        {
            loadingscreen.SetActive(false);
        }

        // EnergyMenu is assigned only in scenes that use these menus. The indexes are fixed and
        // Buymalzememenu reads slot 9, so menuler needs at least 12 entries and this order must be
        // kept.
        if (EnergyMenu != null)
        {
            menuler[0] = EnergyMenu;
            menuler[1] = yikamaMenu;
            menuler[2] = istasyonMenu;
            menuler[3] = exitMenu;
            menuler[4] = BuyMenu;
            menuler[5] = DiamondtoEnerMenu;
            menuler[6] = Fixmenu;
            menuler[7] = BuyBinamenu;
            menuler[8] = HotelMenu;
            menuler[9] = BuyMalzemeMenu;
            menuler[10] = BinaekleMenu;
            menuler[11] = ReklamMenu;
        }

    }

    public void Playgame()
    {
        StartCoroutine(Loadingscene());
    }

    /// <summary>
    /// Shows the loading screen and updates the progress bar and text each frame until scene 1
    /// finishes loading.
    /// </summary>
    IEnumerator Loadingscene()
    {

        loadingscreen.SetActive(true);

        AsyncOperation operation = SceneManager.LoadSceneAsync(1);

        while (!operation.isDone)
        {
            // Async loading reports at most 0.9 before the scene activates, so dividing by 0.9
            // maps it to the 0–1 range. For example, a progress of 0.45 shows as 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            myslider.value = progress;
            progtext.text = (int)(progress * 100f) + "%";

            yield return null;
        }
    }

    public void Quitgame()
    {
        Application.Quit();
    }
    public void ExitgameMEnu()
    {
        Menukapayanacan();
        // Each call makes a new copy of exitMenu under canvasmenus, destroyed when closed. The
        // copy's first two buttons, in hierarchy order, are close and quit.
        GameObject gecicimenu = Instantiate(exitMenu, canvasmenus.transform);
        gecicimenu.SetActive(true);
        Button[] butonlar = gecicimenu.GetComponentsInChildren<Button>();
        butonlar[0].onClick.AddListener(() =>
        {
            Menukapat(gecicimenu);
            Destroy(gecicimenu);
        });
        butonlar[1].onClick.AddListener(() =>
        {
            Quitgame();
        });

        // The slider starts at the saved volume. Each change goes through SetVolume, which relies
        // on the Soundmanager found just below.
        Slider mysoundslider = gecicimenu.GetComponentInChildren<Slider>();
        mysoundslider.value = PlayerPrefs.GetFloat("volume");

        mysoundmanager = FindObjectOfType<Soundmanager>();
        mysoundslider.onValueChanged.AddListener(delegate { SetVolume(mysoundslider.value); });
        PlayerPrefs.SetFloat("volume", mysoundslider.value);
    }

    /// <summary>
    /// Writes the value to the mixer's exposed "volume" parameter and saves it, so the next session
    /// and the menu sliders start from it.
    /// </summary>
    public void SetVolume(float Volume)
    {
        mysoundmanager.audiomixer.SetFloat("volume", Volume);
        PlayerPrefs.SetFloat("volume", Volume);
    }

    public void Fixmenuac(bool canrepair, GameObject hangibina)
    {
        Soundmanager.Playsound("MenuAc");
        FixBtn.GetComponent<Button>().interactable = canrepair;
        Fixmenu.SetActive(true);
        // A menu opened for another building before this one drops that building's listener.
        FixBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        FixBtn.GetComponent<Button>().onClick.AddListener(hangibina.GetComponent<fixablebuilding>().RepairmenuFixClicked);
    }
    /// <summary>
    /// Removing the listener on close keeps a later click from repairing the building from the
    /// previous opening.
    /// </summary>
    public void FixMenuKapa()
    {
        FixBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        Fixmenu.SetActive(false);
    }

    /// <summary>
    /// Hides the given menu and shows the options menu, remembering the hidden one in CurrentMenu.
    /// </summary>
    public void OptionMenu(GameObject current)
    {
        CurrentMenu = current;
        OptionsMenu.SetActive(true);
        CurrentMenu.SetActive(false);
        Soundmanager.Playsound("MenuAc");
    }

    /// <summary>
    /// Does the same swap as OptionMenu, but returns to the main menu.
    /// </summary>
    public void Backtomainmenu(GameObject current)
    {
        CurrentMenu = current;
        MainMenu.SetActive(true);
        CurrentMenu.SetActive(false);
        Soundmanager.Playsound("MenuAc");
    }

    public void Menudelete(GameObject Menu)
    {
        Destroy(Menu);
    }

    /// <summary>
    /// Hides every sliding page and then shows the one at menuno, so exactly one stays visible.
    /// menuno must be a valid index.
    /// </summary>
    public void BuyDiamond(int menuno)
    {

        for (int i = 0; i < Buyslidingmenus.Length; i++)
        {
            Buyslidingmenus[i].SetActive(false);
        }
        Buyslidingmenus[menuno].SetActive(true);
    }

    public void Buymalzememenu()
    {
        menuler[9].SetActive(true);
        Soundmanager.Playsound("MenuAc");
        // An order that has already been placed shows the waiting panel instead of the buy panel.
        if (mymalzemetotalcost.siparisverildi)
        {
            panelsiparis.SetActive(true);
            panelBuy.SetActive(false);
        }
        else
        {
            panelsiparis.SetActive(false);
            panelBuy.SetActive(true);
        }
    }

    public void Reklammenuac()
    {
        Soundmanager.Playsound("MenuAc");
        ReklamMenu.SetActive(true);
       
    }

    /// <summary>
    /// Toggles a panel. Opening it first hides every menu in menuler so panels don't stack, and a
    /// panel named "Buymenu" also resets to its first sliding page.
    /// </summary>
    public void Panelackapa(GameObject panel)
    {

        if (panel.name == "Buymenu")
        {
            Buyslidingmenus[0].SetActive(true);
        }

        if (panel.activeSelf == false)
        {
            Menukapayanacan();
            panel.SetActive(true);
        }
        else
        {
            panel.SetActive(false);
        }

    }
    public void SaveGame()
    {
    }

    public void LoadGame()
    {
    }

    public void PauseGame()
    {
    }

    /// <summary>
    /// Closes the other menus, plays the inventory animation and refreshes the inventory's texts so
    /// the counts are current.
    /// </summary>
    public void InventoryMenu()
    {
        Menukapayanacan();

        inventanimator.SetTrigger("inventorytrig");
        Inventorymenu.GetComponent<Inventory>().Textupdate();
    }

    public void EnergyYok()
    {
        Menukapayanacan();
        EnergyMenu.SetActive(true);
    }

    public void Menukapat(GameObject menu)
    {
        menu.SetActive(false);
        Soundmanager.Playsound("MenuKapa");
    }

    /// <summary>
    /// Hides every entry in menuler, so each entry must be assigned.
    /// </summary>
    public void Menukapayanacan()
    {
        for (int i = 0; i < menuler.Length; i++)
        {
            menuler[i].SetActive(false);
        }
    }

    /// <summary>
    /// Fills the building purchase menu and wires its confirm buttons to the Bina handlers for
    /// buying and renting. A building that is already rented or bought gets a disabled button for
    /// that action; the other action gets an enabled button with its handler added.
    /// </summary>
    public void BuyBinamenuac(string Name, string Deger, string Kiradegeri, GameObject Bina, bool rented, bool buyed, Sprite spriteres)
    {


        Soundmanager.Playsound("MenuAc");
        Menukapayanacan();

        Buywhat.text = Name;
        // Three known names are replaced by localized text; any other name is shown as passed.
        if (Name == "Gas Station")
        {
            Buywhat.text = LocalizationManager.instance.UpdateOnlyOneText("gasstation");
        }

        if (Name == "Car Wash")
        {
           Buywhat.text = LocalizationManager.instance.UpdateOnlyOneText("carwash");
        }

        if (Name == "Hotel")
        {
            Buywhat.text = LocalizationManager.instance.UpdateOnlyOneText("hotel");
        }

        Binakiradegeri.text = Kiradegeri;
        Howmuch.text = Deger;
        BuyBinamenu.SetActive(true);
        Binaresmi.sprite = spriteres;
        if (rented)
        {
            Yesrentbina.interactable = false;
            Yesrentbina.onClick.RemoveListener(Bina.GetComponent<Bina>().BinaRentpressed);
        }

        if (buyed)
        {
            Yesbuybina.interactable = false;
            Yesbuybina.onClick.RemoveListener(Bina.GetComponent<Bina>().BinaBuypressed);
        }

        if (!rented)
        {
            Yesrentbina.onClick.AddListener(Bina.GetComponent<Bina>().BinaRentpressed);
            Yesrentbina.interactable = true;
        }
        if (!buyed)
        {
            Yesbuybina.interactable = true;
            Yesbuybina.onClick.AddListener(Bina.GetComponent<Bina>().BinaBuypressed);
        }



    }

    /// <summary>
    /// Clearing both buttons keeps the handlers of a building shown earlier from firing when the
    /// menu is opened for another building.
    /// </summary>
    public void Buybinamenukapa()
    {
        Yesbuybina.onClick.RemoveAllListeners();
        Yesrentbina.onClick.RemoveAllListeners();
        BuyBinamenu.SetActive(false);
    }
}
