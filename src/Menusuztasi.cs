/*
 * Runs the exit of a car wash bay. A car entering the trigger enables this button and shows an
 * attention mark. Pressing the button sends the car out, finishes the wash on the building, pays
 * the car's tip, adds experience and sometimes spawns a found item. It then advances the queue:
 * the car in wait slot 1 moves onto the platform and starts washing, and the car in slot 2 moves
 * up to slot 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menusuztasi: MonoBehaviour
{
    public Transform Menukonumu;
    public GameObject Foundprefab;
    public Transform hedef;
    public Transform platform;

    public Transform Aracatamayeri;

    public Animator bahsisanim;

    public GameObject Attentionimage;

    GameObject Arac;
    public Text aracbagistext;
    public Scoremanager myscoremager;

    public GameObject Bina;

  
    // Start is called before the first frame update
    void Start()
    {

        
    }

    private void OnTriggerEnter2D(Collider2D arac)
    {

        gameObject.GetComponent<Button>().enabled = true ;
        // Addpointsandmoveto acts on the car stored here, which is the last one to enter.
        Arac = arac.gameObject;
        Attentionimage.SetActive(true);
        Soundmanager.Playsound("Attention");
      

    }

    public void Addpointsandmoveto()
    {
        Attentionimage.SetActive(false);
        Arac.gameObject.transform.SetParent(Aracatamayeri);
        Arac.gameObject.transform.position = hedef.position;
        Arac.gameObject.GetComponent<hareket>().Cikisagit();
        Bina.GetComponent<Yikamaninyuzdesi>().Yikamabitti();

        // The building's wash count rises only when the building is owned or rented.
        if (Bina.GetComponent<Bina>().Owned || Bina.GetComponent<Bina>().Rented)
        {
            Bina.GetComponent<Carwash>().yikananaracsayisi++;
        }
        myscoremager.ExperienceUpdate(1);

        //yıkanan araba statüsü
        int sans = Random.Range(0, 100);
        // Random.Range with ints excludes the upper bound, so sans runs from 0 to 99. Ten of those
        // 100 values spawn the prefab, a 10% chance.
        if (sans < 10)
        {
            Instantiate(Foundprefab, Menukonumu);
        }


        //Son otururken gireceği bahşiş
        gameObject.GetComponent<Button>().enabled = false;

        int bahsis = Arac.GetComponent<hareket>().Bahsis;
        myscoremager.MoneyAddUpdate(bahsis);
        FloatingTextController.CreateFloatingText(bahsis.ToString()+"$",transform);
        gameObject.GetComponent<Button>().enabled = false;
        //yıkama bitti araç var mı yeni geleni yerleştir
        if (Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Arabavar == false)
        {
            Bina.GetComponent<Bina>().Workinprogress = false;
        }
        if (Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Arabavar == true)
        {
            
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Araba.transform.position = platform.position;
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Araba.transform.SetParent(platform);
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Araba.GetComponent<hareket>().yikamastartta = true;
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Araba.GetComponent<hareket>().Sabit = true;
            Bina.GetComponent<Yikamaninyuzdesi>().Yikamabasla(Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Araba);
            Bina.GetComponent<Bina>().Workinprogress = true;
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Arabavar = false;


        }
        // This check runs after slot 1 has been emptied, so the slot 2 car steps into slot 1 and
        // waits for the next wash.
        if (Bina.GetComponent<Bina>().Slotlar[2].GetComponent<yikamawaitslot>().Arabavar == true)
        {
            Bina.GetComponent<Bina>().Slotlar[2].GetComponent<yikamawaitslot>().Araba.transform.position = Bina.GetComponent<Bina>().Slotlar[1].transform.position;
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Araba = Bina.GetComponent<Bina>().Slotlar[2].GetComponent<yikamawaitslot>().Araba;
            Bina.GetComponent<Bina>().Slotlar[2].GetComponent<yikamawaitslot>().Araba = null;
            Bina.GetComponent<Bina>().Slotlar[1].GetComponent<yikamawaitslot>().Arabavar = true;
            Bina.GetComponent<Bina>().Slotlar[2].GetComponent<yikamawaitslot>().Arabavar = false;
        }
    }
}
