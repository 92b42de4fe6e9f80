/*
 * Keeps the economy panel in step with Scoremanager's static totals: material counts, one spawned
 * row per building, and the daily cost, income and profit figures. Buildingsandcosts adds a row
 * and its cost to Totalcost. BuildingIncome refreshes the per-building income texts from the daily
 * incomes. Both paths end in Totalprofitvoid, so profit is recomputed from the latest Totalincome
 * and Totalcost.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour

{
    public Text iron;

    public Text Glass;

    public Text Wood;

    public Text Bricks;

    public Text Concrete;

    private Text[] Buildingname;

    public Text Dailytotalcosttext;

    public Text dailyincometext;

    public Text dailyprofittext;

    public Transform Panelkonumu;

    public float Totalcost;
    public float Totalincome;
    public float Totalprofit;

    private int[] buildingincome;

    /// <summary>
    /// Income text of each building row, with index 0 for car wash, 1 for gas station and 2 for
    /// hotel; BuildingIncome skips entries not yet set.
    /// </summary>
    private Text[] buildingincometext;

    private int slotsayisi;
    public GameObject Costprefab;

    public List<GameObject> costprefabs = new List<GameObject>();

    private void Start()
    {
        Textupdate();
        // Five entries are allocated, but Buildingsandcosts only assigns indices 0 to 2.
        buildingincometext = new Text[5];
    }

    // Update is called once per frame
    void Update()
    {
    

    }

    public void Textupdate()
    {
        iron .text=  string.Empty+Scoremanager.iron;
        Glass.text=  string.Empty+Scoremanager.glass;
        Wood.text= string.Empty+Scoremanager.wood;
        Bricks .text=  string.Empty+Scoremanager.bricks;
        Concrete.text=  string.Empty+Scoremanager.concrete;
    }


    public void Buildingsandcosts(string buildingadi,int buildingcost, string keykey)
    {

        // A name that matches none of the three leaves slotsayisi at its previous value, so that
        // building's income text replaces the one last stored there.
        if(buildingadi=="Car Wash")
        {
            slotsayisi = 0;

        }
        if (buildingadi == "Gas Station")
        {
            slotsayisi = 1;

        }

        if (buildingadi == "Hotel")
        {
            slotsayisi = 2;
        }


        GameObject Spawnedcost = Instantiate(Costprefab, Panelkonumu);


        costprefabs.Add(Spawnedcost);
        // The texts are those of the row just spawned; the slot index only places the income text.
        Buildingname = Spawnedcost.GetComponentsInChildren<Text>();

        Buildingname[0].text = buildingadi;
        Buildingname[0].GetComponent<LocalizedText>().key = keykey;
        // The cost is shown negated and added to the running total on every call, even for a
        // building already listed.
        Buildingname[1].text = "-" + buildingcost + "$";
        Totalcost = Totalcost + buildingcost;

        // The spawned prefab must contain at least three Text components, the third being the
        // income text.
        buildingincometext[slotsayisi] = Buildingname[2];
        UpdateDailytotalvoid();
        // Replaces the raw name with its translation; LocalizationManager returns its own fallback
        // string when the key is missing.
        Buildingname[0].text = LocalizationManager.instance.UpdateOnlyOneText(keykey);
    }

    public void BuildingIncome()
    {
        if (buildingincometext[0] != null)
        {
            buildingincometext[0].text= "+"+Scoremanager.carwashdailyincome;
        }
        if (buildingincometext[1] != null)
        {
            buildingincometext[1].text = "+" + Scoremanager.gasstationdailyincome;

        }
        if (buildingincometext[2] != null)
        {
            buildingincometext[2].text = "+" + Scoremanager.hoteldailyincome;
        }

        Dailytotalincomevoid();
    }

    public void UpdateDailytotalvoid()
    {
        Dailytotalcosttext.text = "-" + Totalcost;
        Totalprofitvoid();
    }

    public void Dailytotalincomevoid()
    {
        // Sets Totalincome from the three static daily incomes rather than adding to it.
        Totalincome = Scoremanager.carwashdailyincome + Scoremanager.gasstationdailyincome + Scoremanager.hoteldailyincome;

        dailyincometext.text = string.Empty + Totalincome;
        Totalprofitvoid();
    }

    public void Totalprofitvoid()
    {
        Totalprofit = Totalincome - Totalcost;

        // Zero profit counts as a loss and shows red; with income 30 and cost 50 the text reads
        // -20 in red.
        if(Totalprofit > 0)
        {
            dailyprofittext.color = Color.green;
        }
        else
        {
            dailyprofittext.color = Color.red;
        }
        dailyprofittext.text = string.Empty + Totalprofit;
    }
}
