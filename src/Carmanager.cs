/*
 * Spawns the cars that travel through the scene and rebuilds saved ones. Update counts a random
 * timer down and calls Aracyolla when it expires. Aracyolla picks a type capped by player level, a
 * random colour and model, and fills the car's hareket route from Duraklar according to the type
 * and whether checkslot or checkistasyonslot reports its place taken. Savedaraclar rebuilds one
 * car from saved fields with matching route rules and resumes a car saved at Binayikama. Both
 * methods add each car they create to Yoldakiaraclar.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Carmanager : MonoBehaviour
{

    public Transform canvasofbina;
    public Transform araclariatamayeri;
    public Transform canvasofgame;
    /// <summary>
    /// Aracmodelleri and AracMasklari are indexed by the same model number, so they must have the
    /// same length.
    /// </summary>
    public Sprite[] Aracmodelleri;
    public Sprite[] AracMasklari;
    public float timer;
    public GameObject[] araclar;
    public GameObject[] Duraklar;
    public GameObject sondurak;
    public yikamaonuwaitslot checkslot;
    public istasyonmenulugonder checkistasyonslot;
    public GameObject Binayikama;
    public Transform yikamaplatform;
    /// <summary>
    /// Aracyolla spawns nothing while this list holds more than 20 cars.
    /// </summary>
    public List<GameObject> Yoldakiaraclar = new List<GameObject>();
    Gamemanager mygamemanager;
    int scenekac;

    // Start is called before the first frame update
    void Start()
    {
        mygamemanager = FindObjectOfType<Gamemanager>();
        // Integer Range excludes its upper bound, so the first spawn comes after 10 to 24 seconds.
        timer = UnityEngine.Random.Range(10, 25);
        
    }

    public void Aracyolla()
    {
        {
            if (Yoldakiaraclar.Count>20)
            {
                // timer is not reset on this path, so Update retries every frame until the list
                // holds 20 or fewer cars.
                return;
            }
            // Level 0 allows only type 0, and level 1 allows 0 or 1. From level 2 up, every roll
            // above 2 becomes 2: at level 4, Range(0,5) gives 2, 3 or 4 three times in five.
            int Aractype = UnityEngine.Random.Range(0, Scoremanager.PlayerLevel+1);
            if (Aractype>2)
            {
                Aractype = 2;
            }
            // Spawns at Duraklar[0]'s local position; later SetParent calls use worldPositionStays
            // false.
            GameObject Yenimobil=Instantiate(araclar[Aractype], Duraklar[0].transform.localPosition, this.transform.rotation);
            Yoldakiaraclar.Add(Yenimobil);
            // A default colour; type 0 cars with a free slot get a different one below.
            Color arabarengi = UnityEngine.Random.ColorHSV(0f, 1f, 0.3f, 1f, 0.9f, 1f);
            Yenimobil.GetComponent<hareket>().carcolor = arabarengi;
            // The next spawn comes 8 to 24 seconds later.
            timer = UnityEngine.Random.Range(8, 25);

            ///Araç Modeli oluşturma
            int aracmodelno = UnityEngine.Random.Range(0, Aracmodelleri.Length);
            Yenimobil.GetComponent<UnityEngine.UI.Image>().sprite = Aracmodelleri[aracmodelno];
            Yenimobil.GetComponent<hareket>().colorimage.sprite = Aracmodelleri[aracmodelno];
            Yenimobil.GetComponent<hareket>().AracMask.sprite = AracMasklari[aracmodelno];
            Yenimobil.GetComponent<hareket>().Modelno = aracmodelno;

            // With checkslot free, a type 0 car gets stops 0 to 4. Otherwise its route is stop 0
            // then sondurak and its type becomes 100.
            if (Aractype==0)
            {
                if(checkslot.Arabavar==false)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        Yenimobil.GetComponent<hareket>().duraklar[i] = Duraklar[i];
                    }
                    Yenimobil.GetComponent<hareket>().Bahsis = UnityEngine.Random.Range(1, 4);

                    Yenimobil.GetComponent<hareket>().Aractype = 0;
                    // Saturation from 0.8 to 1 with the value fixed at 0.5.
                    arabarengi = UnityEngine.Random.ColorHSV(0f, 1f, 0.8f, 1f, 0.5f, 0.5f);
                    Yenimobil.GetComponent<hareket>().carcolor = arabarengi;
                }
                else
                {
                    Yenimobil.GetComponent<hareket>().duraklar[0] = Duraklar[0];
                    Yenimobil.GetComponent<hareket>().duraklar[1] = sondurak;
                    Yenimobil.GetComponent<hareket>().Aractype = 100;
                }
             
             
                // Type 0 cars go under canvasofbina at sibling index 0, so they are drawn behind
                // their siblings there.
                Yenimobil.transform.SetParent(canvasofbina.transform, false);
                Yenimobil.transform.SetSiblingIndex(0);
                Yenimobil.GetComponent<hareket>().laststation = sondurak;
            }
            if (Aractype==1)
            {
                // With checkistasyonslot free, the car stops at Duraklar 5 and 6 with a tip of 1
                // or 2 and a request of 10 to 49 litres. Otherwise it becomes type 100 and goes
                // straight to sondurak.
                if(checkistasyonslot.Araconde==false)
                {
                    Yenimobil.GetComponent<hareket>().duraklar[0] = Duraklar[0];
                    Yenimobil.GetComponent<hareket>().duraklar[1] = Duraklar[5];
                    Yenimobil.GetComponent<hareket>().duraklar[2] = Duraklar[6];
                    Yenimobil.GetComponent<hareket>().Aractype = 1;
                    Yenimobil.GetComponent<hareket>().Bahsis = UnityEngine.Random.Range(1, 3);
                    Yenimobil.GetComponent<hareket>().KacLTalacak = UnityEngine.Random.Range(10, 50);
                }
                else
                {
                    Yenimobil.GetComponent<hareket>().duraklar[0] = Duraklar[0];
                    Yenimobil.GetComponent<hareket>().duraklar[1] = sondurak;
                    Yenimobil.GetComponent<hareket>().Aractype = 100;
                }
               

                // Last sibling draws the car above the others under araclariatamayeri.
                Yenimobil.transform.SetParent(araclariatamayeri, false);
                Yenimobil.transform.SetAsLastSibling();
                Yenimobil.GetComponent<hareket>().laststation = sondurak;
            }
            if (Aractype==2)
            {
                Yenimobil.transform.SetParent(araclariatamayeri, false);
                Yenimobil.transform.SetAsLastSibling();
                Yenimobil.GetComponent<hareket>().duraklar[0] = Duraklar[0];
                Yenimobil.GetComponent<hareket>().duraklar[1] = Duraklar[7];
                Yenimobil.GetComponent<hareket>().duraklar[2] = Duraklar[8];
                Yenimobil.GetComponent<hareket>().laststation = sondurak;
                Yenimobil.GetComponent<hareket>().Aractype = 2;

                // Type 2 needs no free-slot check. Its tip is 5 to 8 and its Kalacagisure is 600
                // to 3599.
                Yenimobil.GetComponent<hareket>().Bahsis= UnityEngine.Random.Range(5, 9);
                Yenimobil.GetComponent<hareket>().Kalacagisure= UnityEngine.Random.Range(600, 3600);

            }
        }
    }
    public void Savedaraclar(int aractype, float posx, float posy, float hizz, int bahsis, int hedefnoo, int kalacagisure, int kacltalacak, bool yikamastarta, bool cikisagitt, bool aracmenuacc, Color col, bool sabiit,int Aracmodelno)
    {
        
        Vector3 vect = new Vector3(posx, posy);
        int arrrayno;
        // Type 100 has no prefab of its own and is built from araclar[0].
        if (aractype==100)
        {
            arrrayno = 0;
        }
        else        {
            arrrayno = aractype;
        }
        GameObject Spawnedcar = Instantiate(araclar[arrrayno], vect, this.transform.rotation);
        Spawnedcar.GetComponent<hareket>().hedefno = hedefnoo;
        Spawnedcar.GetComponent<hareket>().Aractype = aractype;
        Spawnedcar.GetComponent<hareket>().Bahsis = bahsis;
        Spawnedcar.GetComponent<hareket>().Kalacagisure = kalacagisure;
        Spawnedcar.GetComponent<hareket>().KacLTalacak = kacltalacak;
        Spawnedcar.GetComponent<hareket>().hiz = hizz;
        Spawnedcar.GetComponent<hareket>().yikamastartta = yikamastarta;
        Spawnedcar.GetComponent<hareket>().cikisagit = cikisagitt;
        Spawnedcar.GetComponent<hareket>().carcolor = col;
        Spawnedcar.transform.SetParent(araclariatamayeri, false);
        Spawnedcar.transform.SetSiblingIndex(0);
        Spawnedcar.GetComponent<hareket>().laststation = sondurak;
        Spawnedcar.GetComponent<hareket>().Sabit = sabiit;
        Spawnedcar.GetComponent<hareket>().Modelno = Aracmodelno;
        Spawnedcar.GetComponent<UnityEngine.UI.Image>().sprite = Aracmodelleri[Aracmodelno] ;
        Spawnedcar.GetComponent<hareket>().colorimage.sprite = Aracmodelleri[Aracmodelno];
        Spawnedcar.GetComponent<hareket>().AracMask.sprite = AracMasklari[Aracmodelno];

        Yoldakiaraclar.Add(Spawnedcar);
        // checkslot is checked again at load time, so a saved type 0 car becomes type 100 if the
        // slot is now taken. Types 1 and 2 get their stops without a check.
        if (aractype==0)
        {
            
            
            // Moved from araclariatamayeri to canvasofbina, keeping sibling index 0.
            Spawnedcar.transform.SetParent(canvasofbina.transform, false);
            Spawnedcar.transform.SetSiblingIndex(0);
            if (checkslot.Arabavar == false)
            {
                for (int i = 0; i < 5; i++)
                {
                    Spawnedcar.GetComponent<hareket>().duraklar[i] = Duraklar[i];
                }
            }
            else
            {
                Spawnedcar.GetComponent<hareket>().duraklar[0] = Duraklar[0];
                Spawnedcar.GetComponent<hareket>().duraklar[1] = sondurak;
                Spawnedcar.GetComponent<hareket>().Aractype = 100;
            }
        }
        if (aractype==1)
        {

            Spawnedcar.GetComponent<hareket>().duraklar[0] = Duraklar[0];
            Spawnedcar.GetComponent<hareket>().duraklar[1] = Duraklar[5];
            Spawnedcar.GetComponent<hareket>().duraklar[2] = Duraklar[6];
            Spawnedcar.transform.SetAsLastSibling();
        }
        if (aractype==2)
        {
            
            Spawnedcar.GetComponent<hareket>().duraklar[0] = Duraklar[0];
            Spawnedcar.GetComponent<hareket>().duraklar[1] = Duraklar[7];
            Spawnedcar.GetComponent<hareket>().duraklar[2] = Duraklar[8];
            Spawnedcar.transform.SetAsLastSibling();
        }
        if(aractype==100)
        {
            Spawnedcar.GetComponent<hareket>().duraklar[0] = Duraklar[0];
            Spawnedcar.GetComponent<hareket>().duraklar[1] = sondurak;
        }

        // A car saved as both Sabit and yikamastartta is handed back to Binayikama. Its progress
        // comes from gamedata, colorlightened is set when that progress is below 50, and the car
        // is moved onto yikamaplatform with the building marked Workinprogress.
        if (sabiit==true && yikamastarta==true)
        {
            Binayikama.GetComponent<Bina>().GetComponent<Yikamaninyuzdesi>().Yikamabasla(Spawnedcar);
            Binayikama.GetComponent<Bina>().GetComponent<Yikamaninyuzdesi>().Yikamayuzdesi = mygamemanager.gamedata.Yikamayuzdesi;
            if (mygamemanager.gamedata.Yikamayuzdesi < 50)
            {
                Binayikama.GetComponent<Bina>().GetComponent<Yikamaninyuzdesi>().colorlightened = true;
            }
            Spawnedcar.transform.SetParent(yikamaplatform);
            Spawnedcar.transform.position = yikamaplatform.position;
            Spawnedcar.transform.SetSiblingIndex(0);
            Binayikama.GetComponent<Bina>().Workinprogress = true;
        }
    }

    void Update()
    {
        timer -= Time.deltaTime;
        
            if (timer <= 0)
            {
                Aracyolla();
            }
        
    }
}
