/*
 * Builds a button for each plan in objelistesi and lets the player buy the selected one. A button
 * click calls DescriptionandBuy, which shows the localized description and points the buy button
 * at that plan. Buyplan then takes the money, marks the plan bought, disables its button and hands
 * it to PlanManager.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Holds the data for one buildable plan and is serializable, so the list can be edited in the
/// inspector. satinalindi marks the plan as bought, and Insaatsuresi is its build time in seconds.
/// </summary>
[Serializable]
public class obje
{
    public string itemName;
    public Sprite icon;
    public int price;
    public string Description;

    public string key;
    public bool satinalindi;
    public int Insaatsuresi;

}
public class PlanScrolllist : MonoBehaviour
{
    public List<obje> objelistesi;
    public GameObject[] ButtonListesi;
    public Transform contentpanel;

    public Text Pricedisplay;
    public int pricee;


    public Text DecriptionText;
    public GameObject Buybutton;
    obje Selectedobje;
    int ButtonID;
    public GameObject PlanButtonPrefab;


    Scoremanager Myscoremanager;
    PlanManager Myplanmanager;
 
    // Start is called before the first frame update
    void Start()
    {
        Myscoremanager = FindObjectOfType<Scoremanager>();
        Myplanmanager = FindObjectOfType<PlanManager>();
        CreateButtons();
        Buybutton.SetActive(false);

    }

    public void RefreshDisplay()
    {
        CreateButtons();
    }
    
    void CreateButtons()
    {


        for (int i = 0; i < objelistesi.Count; i++)
        {
            obje obj = objelistesi[i];
            GameObject newbutton = Instantiate(PlanButtonPrefab);
            newbutton.transform.SetParent(contentpanel, false);
            // ButtonListesi must hold at least as many slots as objelistesi, because index i ties
            // each plan to its button and Buyplan relies on that.
            ButtonListesi[i] = newbutton;
            ButtonListesi[i].GetComponent<PlanButton>().Setup(obj, this, i,obj.satinalindi,obj.Insaatsuresi);
           


        }

    }


    public void DescriptionandBuy(string key ,obje Objemm, PlanButton Button, int IDbutton)
    {
        DecriptionText.text = LocalizationManager.instance.UpdateOnlyOneText(key);
        Buybutton.SetActive(true);
        Selectedobje = Objemm;
        // Each selection replaces the listener. It reads Selectedobje when clicked, and the
        // satinalindi check stops a plan from being bought twice.
        Buybutton.GetComponent<Button>().onClick.RemoveAllListeners();
        Buybutton.GetComponent<Button>().onClick.AddListener(() =>
        {
            Buyplan(Selectedobje);
        });
        ButtonID = IDbutton;
    }


    public void Buyplan (obje seciliobje)
    {

        if (!seciliobje.satinalindi)
        {
            // Money is compared to the price before anything is subtracted. A short balance shows
            // the not-enough-money text and leaves everything unchanged.
            if (Scoremanager.Money >= seciliobje.price)
            {
                Myscoremanager.MoneyAddUpdate(-Selectedobje.price);


                // Finds the selected plan by reference, then marks its button as bought and queues
                // the plan with PlanManager.
                for (int i = objelistesi.Count - 1; i >= 0; i--)
                {
                    if (objelistesi[i] == Selectedobje)
                    {
                        ButtonListesi[i].GetComponent<PlanButton>().satinalindi = true;
                        seciliobje.satinalindi = true;
                        ButtonListesi[ButtonID].GetComponent<Button>().interactable = false;

                        Myplanmanager.Planlarimenuyekoy(seciliobje.itemName,seciliobje.key , seciliobje.Insaatsuresi);
                    }

                }
               
            }
            else
            {
                FloatingTextController.CreateNotEnoughMoney();
            }

        }
            
    }
}
