/*
 * Shows a found-material reward. On Start it picks a random material type and amount and shows its
 * sprite and count; the take button adds the material through Scoremanager and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class FounMenu : MonoBehaviour
{

    Scoremanager Myscoremanager;
    public Text Matsayisitext;
    public Image Matresmi;

    int malzemetipisayisi;
    int Materialsayisi;
    string MAterialismi;
    public Button Takebutton;


    public Sprite[] materialresimleri;

    // Use this for initialization
    void Start()
    {
        Myscoremanager = FindObjectOfType<Scoremanager>();
        Takebutton.onClick.AddListener(AddMaterial);
        // The int overload excludes the upper bound, giving types 0 to 4 and an amount of 1 or 2,
        // so materialresimleri needs at least five sprites.
        int Malzemesecicimalzeme= Random.Range(0, 5);
        int Malzememiktarı= Random.Range(1, 3);

        Generatematerial(Malzemesecicimalzeme,Malzememiktarı);

        Soundmanager.Playsound("MateryalBonus");


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Generatematerial(int malzemetipi, int malsayi)
    {
        Matresmi.sprite = materialresimleri[malzemetipi];
        Matsayisitext.text = "+" + malsayi;
        malzemetipisayisi = malzemetipi;
        Materialsayisi = malsayi;

    }


    public void AddMaterial()
    {
        Myscoremanager.MalzemeEkle(malzemetipisayisi, Materialsayisi);
        Takebutton.onClick.RemoveListener(AddMaterial);

    Destroy(this.gameObject);


    }

}
