/*
 * Sums the material rows into an order total and places the order. Buymalzeme first checks
 * warehouse space in Depo, then money. On success it deducts the total, copies each row's quantity
 * into Scoremanager's static order fields, shows the waiting panel and starts Ordertimer.
 * Otherwise it shows a floating no-space text or a one-second not-enough-money panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Malzemetotalcost : MonoBehaviour
{
    public int Totalcost;


    public Text Totalcosttext;

    public Malzemealissatis[] scriptler;

    public int[] Malzeme;

    public bool siparisverildi;

    public GameObject notenoughmoney;

    public GameObject surepaneli;

    public Ordertimer Myordertimer;

    private Scoremanager Myscoremanager;

    public Depo Mydepo;

    private void Start()
    {
        Myordertimer = FindObjectOfType<Ordertimer>();
        Myscoremanager = FindObjectOfType<Scoremanager>();
        Mydepo = FindObjectOfType<Depo>();


        // If the order flag is already set when the scene starts, the waiting panel is shown
        // straight away.
        if(siparisverildi==true)
        {
            surepaneli.SetActive(true);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public void Totaliguncelle()
    {
        // Recomputed from scratch on each call, so lowered quantities are reflected; with no rows
        // the text is left untouched.
        Totalcost = 0;

        foreach (Malzemealissatis item in scriptler)
        {

            Totalcost = Totalcost + item.Toplamdeger;

            Totalcosttext.text = string.Empty + Totalcost;

        }
    }

    /// <summary>
    /// For the space check, Maxmat 100 with CurrentMat 90 and quantities summing to 10 gives 100,
    /// which is not below 100, so the order is refused.
    /// </summary>
    public void Buymalzeme()
    {
        // The space check adds the amounts being ordered to the stock; the sum has to stay strictly
        // below Maxmat.
        if(Mydepo.Maxmat>(Mydepo.CurrentMat+ scriptler[0].miktarsayi+ scriptler[1].miktarsayi+ scriptler[2].miktarsayi+ scriptler[3].miktarsayi+ scriptler[4].miktarsayi))
        {
            // An order totalling zero does nothing and shows no message, since both this branch
            // and the message below need a positive total.
            if (Scoremanager.Money >= Totalcost && Totalcost>0)
            {
                Myscoremanager.MoneyAddUpdate(-Totalcost);
                siparisverildi = true;
                for (int i = 0; i < scriptler.Length; i++)
                {
                    // Malzeme must have at least as many entries as scriptler, and its first five
                    // are read below.
                    Malzeme[i] = scriptler[i].miktarsayi;

                }

                // Fixes the row order: rows 0 to 4 go to iron, glass, wood, concrete and bricks.
                Scoremanager.siparisiron = Malzeme[0];
                Scoremanager.siparisglass = Malzeme[1];
                Scoremanager.sipariswood = Malzeme[2];
                Scoremanager.siparisconcrete = Malzeme[3];
                Scoremanager.siparisbricks = Malzeme[4];

                surepaneli.SetActive(true);
                Myordertimer.Ordered();
            }
            else
            {
                if (Totalcost > 0)
                {
                    // The coroutine is started by name, so the method must keep this exact name.
                    StartCoroutine("NotEnoughMoney");

                }
                
            }
        }
        else
        {
            FloatingTextController.CreateFloatingEverything("notenoughspace");
        }
       
    }

    public IEnumerator NotEnoughMoney()
    {
        notenoughmoney.SetActive(true);
        yield return new WaitForSeconds(1);
        notenoughmoney.SetActive(false);
    }
}
