/*
 * One material row in the order panel. Plus and minus change a quantity, the material index sets a
 * unit value, and the row total is quantity times that value. Every change rewrites the row texts
 * and asks Malzemetotalcost to re-sum all rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Malzemealissatis : MonoBehaviour
{

    public int degersayi;

    public Button arti;

    public Button eksi;

    public Text Miktar;

    public int miktarsayi;

    public Text Deger;

    public int Alinanmalzeme;

    private Malzemetotalcost mymalzemecost;

    public int Toplamdeger;

    private void Start()
    {
        mymalzemecost = FindObjectOfType<Malzemetotalcost>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// malno picks the unit value, and an index outside 0 to 4 keeps the previous degersayi. For
    /// example, three presses with malno 1 give 3 * 85 = 255.
    /// </summary>
    public void AddtoMiktar(int malno)
    {
        switch (malno)
        {
            case 0:
                degersayi = 55;
                break;
            case 1:
                degersayi = 85;
                break;
            case 2:
                degersayi = 25;
                break;
            case 3:
                degersayi = 35;
                break;
            case 4:
                degersayi = 66;
                break;

        }

        Alinanmalzeme = malno;
        miktarsayi++;
        Toplamdeger = miktarsayi * degersayi;
        Textleriguncelle();
    }

    public void CikarMiktardan(int malno)
    {

        switch (malno)
        {
            case 0:
                degersayi = 55;
                break;
            case 1:
                degersayi = 85;
                break;
            case 2:
                degersayi = 25;
                break;
            case 3:
                degersayi = 35;
                break;
            case 4:
                degersayi = 66;
                break;

        }
        Alinanmalzeme = malno;
        miktarsayi--;
        // Clamps at zero so repeated presses never give a negative quantity or total.
        if (miktarsayi <= 0)
        {
            miktarsayi = 0;

        }
        Toplamdeger = miktarsayi * degersayi;
        Textleriguncelle();
    }

    private void Textleriguncelle()
    {
        Miktar.text = string.Empty + miktarsayi;
        Deger.text = string.Empty + Toplamdeger;
        mymalzemecost.Totaliguncelle();
    }
}
