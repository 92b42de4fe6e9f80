/*
 * Represents one plan in the scroll list. Setup copies an obje's name, price, icon, description,
 * key and build time onto the button, and a click passes these back to
 * PlanScrolllist.DescriptionandBuy.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanButton : MonoBehaviour
{
    public int ButtonID;
   public Button button;
    public Text Name;
    public Text price;
    public Text Sure;
    public Sprite iconimage;
    obje objem;
    PlanScrolllist scrolllist;
    
    public string description;
    public bool satinalindi;
    public string key;
    public int Insaatsuresi;



    // Start is called before the first frame update
    void Start()
    {
        button.onClick.AddListener(Description);
    }

    public void Setup(obje suankiobje,PlanScrolllist simdikiscrollist,int ID, bool satinaldi, int Insatsuresi)
    {
        objem = suankiobje;
        Name.text = objem.itemName;
        price.text = objem.price.ToString();
        iconimage = objem.icon;
        scrolllist = simdikiscrollist;
        description = objem.Description;
        key = objem.key;
        ButtonID = ID;
        satinalindi = satinaldi;
        Insaatsuresi = Insatsuresi;

        // The build time is in seconds and is shown as a TimeSpan string; for example, 3700
        // becomes 01:01:40.
        Sure.text =  System.TimeSpan.FromSeconds(Insaatsuresi).ToString();
    }

    public void Description()
    {
        scrolllist.DescriptionandBuy(key,objem, this,ButtonID);
        
    }


}
