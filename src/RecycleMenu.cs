/*
 * Runs a recycling bin cycle. Collectmoney pays out and starts a 600-second countdown; when Update
 * ends it, Copkamyonubasla spawns a truck, and its arrival in this object's 2D trigger starts an
 * unload that fills currentgarbage up to maxgarbage. Each Recycleclicked moves one unit to
 * collectedgarbage for a small random sum, and Updatetexts refreshes buttons, labels and sprites
 * after each change. Start reads Haritadakamyonvar, savedpos and kalanzaman to resume a truck or a
 * countdown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RecycleMenu : MonoBehaviour
{
    public Canvas Myrealcanvas;
    public Transform Menukonum;
    public Transform Konumkamyon;
    public Button mENUACANbTN;
    public GameObject Menusu;
    public Text CurrentGarbageTxt, CollectedGarbageTxt, MoneyEarnedTxt;
    public int currentgarbage, collectedgarbage;
    int maxgarbage;
    public float moneyearned;
    public Button CollectmoneyBtn, RecycleBtn;
    public Sprite[] coplukresimleri;
    public Image coplukresmi;
    int resimno;
    public Scoremanager Myscoremanager;
    public float kalanzaman;
    public bool Starttimer = false;
    public bool bosaltbasla;
    public Text zamangosterge, zamanfordiscopluk;
    public GameObject copkamyonu, Haritadakikamyon;
    public Transform Startpos;
    public Vector3 savedpos;
    public Transform endpos;
    public float gecicifloat;
    public GameObject Foundprefab;
    public bool Haritadakamyonvar = false;
    private void Start()
    {
        // One full bin is 100 units, both for the unload fill and for the collect-money check.
        maxgarbage = 100;
        if (Haritadakamyonvar == true)
        {
            Kayıtlıyıyukle();
        }

        if (kalanzaman <= 0)
        {
            kalanzaman = 0;
            zamangosterge.text = "00:00:00";
            zamanfordiscopluk.text = "00:00:00";
        }
        Updatetexts();
    }
    private void Update()
    {
        if (Starttimer == true)
        {
            kalanzaman -= Time.deltaTime;
            // Only whole seconds are shown: 600.0 formats as 00:10:00 and 59.7 truncates to
            // 00:00:59.
            zamangosterge.text = System.TimeSpan.FromSeconds((int)kalanzaman).ToString();
            zamanfordiscopluk.text = zamangosterge.text;
            // The timer is switched off before the spawn, so the truck appears only once per
            // countdown.
            if (kalanzaman <= 0) {

                Starttimer = false;
                kalanzaman = 0;
                Copkamyonubasla();
            }
        }

        if (bosaltbasla == true)
        {
            // The bin fills at two units per second, so going from 0 to 100 takes about 50
            // seconds. currentgarbage is overwritten from gecicifloat, not added to.
            gecicifloat +=Time.deltaTime*2;
            currentgarbage = (int)gecicifloat;
            Updatetexts();
            // The slider shows what is left on the truck: with 30 units unloaded it reads 70.
            Haritadakikamyon.GetComponent<kamyonmovement>().Myslider.value = 100 - currentgarbage;
            if (currentgarbage == maxgarbage)
            {
                bosaltbasla = false;
                Haritadakikamyon.GetComponent<kamyonmovement>().Myslider.gameObject.SetActive(false);
                Haritadakikamyon.GetComponent<kamyonmovement>().Movekamyon();
                Haritadakamyonvar = false;
                Updatetexts();

            }
        }
    }

    /// <summary>
    /// Any collider with kamyonmovement counts as the truck arriving.
    /// </summary>
    void OnTriggerEnter2D(Collider2D arac)
    {
        if (arac.GetComponent<kamyonmovement>() != null)
        {
            arac.GetComponent<kamyonmovement>().Stopkamyon();
            kamyongeldibosalt();
        }
    }

    public void kamyongeldibosalt()
    {
        bosaltbasla = true;
        zamangosterge.text = "00:00:00";
        zamanfordiscopluk.text = "00:00:00";
        Updatetexts();
    }


    public void Kayıtlıyıyukle()
    {
        Haritadakikamyon = Instantiate(copkamyonu, savedpos, transform.rotation);
        Haritadakikamyon.transform.SetParent(Konumkamyon, false);
        Haritadakikamyon.transform.SetSiblingIndex(0);
        Haritadakikamyon.GetComponent<kamyonmovement>().Mycanvas = Myrealcanvas;
        Haritadakikamyon.GetComponent<kamyonmovement>().End = endpos;
        Haritadakikamyon.GetComponent<kamyonmovement>().Movekamyon();
    }

    public void Copkamyonubasla()
    {
        // With worldPositionStays false, Startpos.localPosition becomes the truck's local position
        // under Konumkamyon. Sibling index 0 draws it behind the other children.
        Haritadakikamyon = Instantiate(copkamyonu, Startpos.localPosition, transform.rotation);
        Haritadakikamyon.transform.SetParent(Konumkamyon, false);
        Haritadakikamyon.transform.SetSiblingIndex(0);
        Haritadakikamyon.GetComponent<kamyonmovement>().Mycanvas = Myrealcanvas;
        Haritadakikamyon.GetComponent<kamyonmovement>().End = endpos;
        Haritadakikamyon.GetComponent<kamyonmovement>().Movekamyon();
        Haritadakamyonvar = true;
        zamangosterge.text = LocalizationManager.instance.UpdateOnlyOneText("truckway");
        zamanfordiscopluk.text = LocalizationManager.instance.UpdateOnlyOneText("truckway");
        Updatetexts();
    }

    public void Recycleclicked()
    {
        if (currentgarbage >= 1)
        {
            // Range with int arguments excludes the upper bound, so sans runs from 0 to 99 and the
            // prefab appears on about 1 recycle in 100.
            int sans = UnityEngine.Random.Range(0, 100);
            if (sans == 2)
            {
                
                Instantiate(Foundprefab, Menukonum);
            }
            currentgarbage -= 1;
            collectedgarbage += 1;
            // Range with float arguments includes both ends, so a full bin of 100 units pays
            // roughly 2 to 10.
            float a = UnityEngine.Random.Range(0.02f, 0.1f);

            moneyearned += a;
            FloatingTextController.CreateFloatingText(string.Empty + a.ToString("0.00")+"$", MoneyEarnedTxt.transform);

            Updatetexts();

        }
        else
        {
            // This branch is reached only when the count is below 1, so it also lifts a negative
            // count back to zero.
            currentgarbage = 0;
        }
    }
    public void Updatetexts()
    {
        // Recycling is blocked while unloading, so clicks and the fill in Update never both change
        // currentgarbage.
        if (currentgarbage > 0 && bosaltbasla == false)
        {
            RecycleBtn.interactable = true;
        }
        else
        {
            RecycleBtn.interactable = false;
        }

        // Money can be collected only when exactly a full bin, 100 units, has been recycled.
        if (collectedgarbage == maxgarbage)
        {
            CollectmoneyBtn.interactable = true;
        }
        else
        {
            CollectmoneyBtn.interactable = false;
        }


        CurrentGarbageTxt.text = string.Empty + currentgarbage;
        CollectedGarbageTxt.text = string.Empty + collectedgarbage;
        MoneyEarnedTxt.text = string.Empty + moneyearned.ToString("0.00");




        // The sprite index falls as the bin empties: 80 and up gives 0, 50 to 79 gives 1, 20 to 49
        // gives 2 and 0 to 19 gives 3, so 65 gives 1. A negative count keeps the previous index.
        if (currentgarbage >= 80)
        {
            resimno = 0;
        }
        if (currentgarbage >= 50 && currentgarbage < 80)
        {
            resimno = 1;
        }
        if (currentgarbage >= 20 && currentgarbage < 50)
        {
            resimno = 2;
        }
        if (currentgarbage >= 0 && currentgarbage < 20)
        {
            resimno = 3;
        }
        coplukresmi.sprite = coplukresimleri[resimno];
        GetComponent<Image>().sprite = coplukresimleri[resimno];
    }
    public void menuac()
    {
        Menusu.SetActive(true);
    }

    public void Collectmoney()
    {
        Myscoremanager.MoneyAddUpdate(moneyearned);
        collectedgarbage = 0;
        moneyearned = 0;
        // This starts the next round: a ten-minute countdown, and an unload fill that restarts
        // from 0.
        kalanzaman = 600;
        Starttimer = true;
        gecicifloat = 0;
        Updatetexts();
        Haritadakamyonvar = false;
        Soundmanager.Playsound("CashOut");

    }
}
