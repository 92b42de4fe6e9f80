using UnityEngine;
using UnityEngine.UI;

public class fixmenudata : MonoBehaviour
{
    public Scoremanager myscoremanager;
    public Menumanager mymenumanager;
    public Text ironText;
    public Text woodText;
    public Text glassText;
    public Text bricksText;
    public Text concreteText;

    public Text ironTextneed;
    public Text woodTextneed;
    public Text glassTextneed;
    public Text bricksTextneed;
    public Text concreteTextneed;

    public Text neededleveltext;
    public int neededLEVEL;

    /// <summary>
    /// Shortage per material in the order iron, wood, glass, bricks, concrete; neededText uses the
    /// same order, so index a pairs a shortage with its label.
    /// </summary>
    public int[] bulmasigerekenmaterial = new int[5];
    public Text[] neededText = new Text[5] ;

    int Needediron;
    int Neededwood;
    int Neededglass;
    int Neededbricks;
    int Neededconcrete;

    int Iron;
    int Wood;
    int Glass;
    int Bricks;
    int Concrete;

    bool Canrepair;

    int besMaterialdetamam;

    public Text info;
    public  LocalizedText MylocalizedText;

    public Button FixmenufixBtn;
    public GameObject Hangibina;

    #region malzeme gösterme
    public void Neededmaterials(int iron, int wood, int glass, int bricks, int concrete)
    {

        Iron = iron;
        Wood = wood;
        Glass = glass;
        Bricks = bricks;
        Concrete = concrete;

        // The shortage is cost minus stock and can be negative; e.g. 550 bricks needed with 600
        // held gives -50, which counts as covered.
        Neededbricks = bricks - Scoremanager.bricks;
        Neededconcrete = concrete - Scoremanager.concrete;
        Neededglass = glass - Scoremanager.glass;
        Needediron = iron - Scoremanager.iron;
        Neededwood = wood - Scoremanager.wood;


        bulmasigerekenmaterial[0] = Needediron;
        bulmasigerekenmaterial[1] = Neededwood;
        bulmasigerekenmaterial[2] = Neededglass;
        bulmasigerekenmaterial[3] = Neededbricks;
        bulmasigerekenmaterial[4] = Neededconcrete;

        neededText[0] = ironTextneed;
        neededText[1] = woodTextneed;
        neededText[2] = glassTextneed;
        neededText[3] = bricksTextneed;
        neededText[4] = concreteTextneed;


        ironText.text = "" + iron;
        woodText.text = "" + wood;
        glassText.text = "" + glass;
        bricksText.text = "" + bricks;
        concreteText.text = "" + concrete;

        ironTextneed.text ="" +  Needediron;
        woodTextneed.text = "" + Neededwood;
        glassTextneed.text = "" + Neededglass;
        bricksTextneed.text = "" + Neededbricks;
        concreteTextneed.text = "" + Neededconcrete;
    }
    #endregion
    // Use this for initialization
    void Start()
    {
        MylocalizedText = info.GetComponent<LocalizedText>();
       mymenumanager= FindObjectOfType<Menumanager>();
        myscoremanager = FindObjectOfType<Scoremanager>();


    }


     
    /// <summary>
    /// Uses the costs from the most recent Neededmaterials call and does not check Canrepair
    /// itself.
    /// </summary>
    public void Binafixpressed()
    {
        myscoremanager.Malzemecikar(0, Iron);
        myscoremanager.Malzemecikar(1, Glass);
        myscoremanager.Malzemecikar(2, Wood);
        myscoremanager.Malzemecikar(4, Bricks);
        myscoremanager.Malzemecikar(3, Concrete);

       
    }

    #region Fix binasını bulma
    public void Hangibinaninfixi(GameObject hangibinahangi)
    {
        Hangibina = hangibinahangi;
        Fixmenuac(Hangibina.name);

    }
    #endregion


    public void Fixmenuac(string binaName)
    {

        // A name not in this list leaves the costs, info and level from the previous call in
        // place.
        switch (binaName)
        {
            case "architect":
                this.Neededmaterials(5000, 7250, 5000, 5500, 4000);
                info.text = LocalizationManager.instance.UpdateOnlyOneText("infoarch");
                neededLEVEL = 10;
                break;
            case "LowYerlesim":
                this.Neededmaterials(500, 250, 120, 550, 400);

                info.text = LocalizationManager.instance.UpdateOnlyOneText("infolowyer");
                neededLEVEL = 10;
                break;
            case "park":
                this.Neededmaterials(100, 250, 120, 550, 400);
                info.text = LocalizationManager.instance.UpdateOnlyOneText("infopark");
                neededLEVEL = 6;
                break;
            case "Home":
                this.Neededmaterials(1, 1, 1, 1, 1);
                info.text = LocalizationManager.instance.UpdateOnlyOneText("infohome");
                neededLEVEL = 0;
                break;
            case "Deepo":
                this.Neededmaterials(3, 3, 3, 3, 3);
                info.text =LocalizationManager.instance.UpdateOnlyOneText("infodepo"); 
                neededLEVEL = 1;
                break;
        }
        besMaterialdetamam = 0;
        Canrepair = false;

        neededleveltext.text = "" + neededLEVEL;

       
        for (int a = 0; a < bulmasigerekenmaterial.Length; a++)
        {
            // A covered line replaces its number with a tick; an uncovered one keeps the shortage
            // written by Neededmaterials.
            if (bulmasigerekenmaterial[a] <= 0)
            {
                neededText[a].color = Color.green;
                neededText[a].text = "√";
                besMaterialdetamam++;
            }
            else
            {
                neededText[a].color = Color.red;
                Canrepair = false;
            }

        }

        // Example: all five materials covered but neededLEVEL 10 with PlayerLevel 8 leaves
        // Canrepair false.
        if (besMaterialdetamam == 5 && neededLEVEL <= Scoremanager.PlayerLevel)
        {
            Canrepair = true;

        }

        mymenumanager.Fixmenuac(Canrepair,Hangibina);
    

    }



}
