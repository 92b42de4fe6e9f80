/*
 * Builds contract offer slots in a panel. Each offer either gets random terms scaled by the
 * stadium level or reuses terms the Stadium kept from an earlier offer, and every new offer is
 * reported to the Stadium. The last offer's terms stay in this object's fields. Choosing a slot
 * destroys this object and tells the Stadium to start the contract with those terms.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Contractcreator : MonoBehaviour
{

    public string Firmaadi;
    public int ContTime;
    public int ContOffer;
    public int contractuse;
    public int Seyircisayisi;
    public GameObject eklenecekbolum;
    public GameObject ContractSlot;
    public GameObject CreatedSlot;
    Stadium MyStadyum;

    public List<string> Takimcesitleri;

    int rastgele;



    // Start is called before the first frame update
    void Start()
    {
        MyStadyum = FindObjectOfType<Stadium>();
        // Assigns by index, so Takimcesitleri must already hold at least five entries.
        Takimcesitleri[0] = "VolleyBall Team";
        Takimcesitleri[1] = "Soccer Team";
        Takimcesitleri[2] = "Cricet Team";
        Takimcesitleri[3] = "American Football Team";
        Takimcesitleri[4] = "NBA Team";
           

    }

    /// <summary>
    /// When the stadium's varsecilmedi flag is false, a team type is rolled from a range that
    /// widens with StadLevel. Otherwise the offer the Stadium stored is shown again.
    /// </summary>
    public void Settingcontract()
    {
        MyStadyum = FindObjectOfType<Stadium>();
        if (MyStadyum.varsecilmedi == false)
        {
            if (Stadium.StadLevel <= 3)
            {
                // Unity's integer Random.Range excludes its maximum. Levels up to 3 roll 0 or 1,
                // levels 4 and 5 roll 0 to 2, and higher levels roll 0 to 4.
                rastgele = Random.Range(0, 2);
            }
            if (Stadium.StadLevel > 3 && Stadium.StadLevel <= 5)
            {
                rastgele = Random.Range(0, 3);
            }
            if (Stadium.StadLevel > 5)
            {
                rastgele = Random.Range(0, 5);
            }   
            if (rastgele == 0)
                {
                    // The last argument, the audience, scales with level: at StadLevel 2 a
                    // volleyball offer draws 2000 to 2999.
                    CreateContractSlot("Volleyball Team", Random.Range(3000, 5000), Random.Range(48, 72), 4, Random.Range(1000 * Stadium.StadLevel, 1500 * Stadium.StadLevel));
                }
                if (rastgele == 1)
                {
                    CreateContractSlot("Soccer Team", Random.Range(4000, 6000), Random.Range(48, 72), 4, Random.Range(2000 * Stadium.StadLevel, 3000 * Stadium.StadLevel));
                }

                if (rastgele == 2)
                {
                    CreateContractSlot("Cricet Team", Random.Range(6000, 7000), Random.Range(72, 96), 8, Random.Range(3000 * Stadium.StadLevel, 5000 * Stadium.StadLevel));
                }

                if (rastgele == 3)
                {
                    CreateContractSlot("NBA Team", Random.Range(7000, 12000), 24, 12, Random.Range(5000 * Stadium.StadLevel, 10000 * Stadium.StadLevel));
                }

                if (rastgele == 4)
                {
                    CreateContractSlot("American Football Team", Random.Range(9000, 15000), 24, 12, Random.Range(10000 * Stadium.StadLevel, 15000 * Stadium.StadLevel ));
                }          
          }
        else
        {
            
            CreateContractSlot(MyStadyum.gecicifirmaadi, MyStadyum.gecicipara, MyStadyum.gecicicontracttime, MyStadyum.gecicitekrar, MyStadyum.geciciseyirci);
        }
    }



    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only the most recent call's terms stay in the fields, so Buttonclicked starts whichever
    /// offer was created last.
    /// </summary>
    public void CreateContractSlot (string firma, int para, int zaman, int tekrar, int Seyircisay)
    {
        CreatedSlot = Instantiate(ContractSlot, eklenecekbolum.transform);
        CreatedSlot.GetComponent<Contract>().Contrackfirmasi.text = firma;
        CreatedSlot.GetComponent<Contract>().Contractparasi.text = para.ToString();
        CreatedSlot.GetComponent<Contract>().Contractzamani.text = zaman.ToString();
        CreatedSlot.GetComponent<Contract>().Contracttekrari.text = tekrar.ToString();
        CreatedSlot.GetComponent<Contract>().ContractButton.onClick.AddListener(Buttonclicked);
        Firmaadi = firma;
        ContTime = zaman;
        ContOffer = para;
        contractuse = tekrar;
        Seyircisayisi = Seyircisay;

            MyStadyum.Contractolusturulduamasecilmedi(firma, para, zaman, tekrar, Seyircisay);


    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so ContractBasla still runs. It takes the
    /// repeat count before the time.
    /// </summary>
    public void Buttonclicked()
    {
        Destroy(this.gameObject);
        MyStadyum.ContractBasla(Firmaadi, ContOffer, contractuse, ContTime ,Seyircisayisi);
    }

    public void Menuyukapa()
    {
        Destroy(this.gameObject);
    }

    
}
