/*
 * Fills the car wash menu's five text fields from a wash count, a price per wash and a daily cost,
 * and derives earnings and profit from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Carwashmenu : MonoBehaviour
{
    public Text CarwashedTxt;
    public Text PriceTxt;
    public Text EarnedTxt;
    public Text DailycostTxt;
    public Text DailyprofitTxt;

    public Button CloseBtn;

    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Menusetup(int kacarac, int ucret, float gunlukgider)
    {
        CarwashedTxt.text = string.Empty + kacarac;
        PriceTxt.text = string.Empty + ucret;
        EarnedTxt.text = string.Empty + kacarac * ucret;
        DailycostTxt.text = string.Empty + gunlukgider;
        // Profit is earnings minus the daily cost, as a float. For example, 12 washes at 5 with a
        // cost of 40 give 60 earned and 20 profit.
        DailyprofitTxt.text = string.Empty + (kacarac * ucret - gunlukgider);
    }

   
}
