/*
 * Builds a list of offer slots from the Reklamlar entries each time the object is enabled, and
 * hands the chosen offer to the scene's Stadium. OnEnable finds the Stadium and calls
 * Reklamolustur, which instantiates one ReklamSlot per entry and wires its button to
 * Reklamabasildi with that entry's index. Picking an offer starts it on the Stadium, hides this
 * panel and destroys every slot.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections.Generic;

public class reklamingame : MonoBehaviour
{

    [System.Serializable]
    public class Reklam
    {
        public Sprite Reklamlogo;
        public string Reklamname;
        public int Reklamoffer;
        public int Reklamsuresi;
        public int Reklamminseyirci;
        public int Reklamtekrarsayisi;
        public int reklamID;
    }

    public List<Reklam> Reklamlar;
    bool reklamonerisivar = false;
    public GameObject Reklamslotu;
    Stadium Mystadium;
    public Transform Konum;
    public GameObject[] Askidareklamlar;
    // Use this for initialization
    void Start ()
    {
		
	}
    private void OnEnable()
    {
        Mystadium = FindObjectOfType<Stadium>();
        Reklamolustur();
    }

    public void Reklamolustur()
    {
        // Slots are rebuilt on every enable, and Reklamabasildi destroys them so they don't pile
        // up.
        Askidareklamlar = new GameObject[Reklamlar.Count];
        for (int i = 0; i < Reklamlar.Count; i++)
        {
            Askidareklamlar[i] = Instantiate(Reklamslotu, Konum);
            Askidareklamlar[i].GetComponent<ReklamSlot>().logo.sprite = Reklamlar[i].Reklamlogo;
            Askidareklamlar[i].GetComponent<ReklamSlot>().ReklamName.text = Reklamlar[i].Reklamname;
            Askidareklamlar[i].GetComponent<ReklamSlot>().Reklamteklifi.text = string.Empty + Reklamlar[i].Reklamoffer;
            Askidareklamlar[i].GetComponent<ReklamSlot>().Reklamzamani.text = string.Empty + Reklamlar[i].Reklamsuresi;
            Askidareklamlar[i].GetComponent<ReklamSlot>().Reklamtekrari.text = string.Empty + Reklamlar[i].Reklamtekrarsayisi;
            Askidareklamlar[i].GetComponent<ReklamSlot>().Reklamseyircisayisi.text = string.Empty + Reklamlar[i].Reklamminseyirci;
            // The per-iteration copy is needed because the lambda would otherwise capture the
            // shared i and see Reklamlar.Count after the loop.
            int reklamno = i;
            Askidareklamlar[i].GetComponent<ReklamSlot>().Mybutton.onClick.AddListener(() => Reklamabasildi(reklamno));
        }
    }

    public void Reklamabasildi( int ID)
    {
        Debug.Log(ID);

        Mystadium.ReklamButonuAktifet();
        
        // The method keeps running after the panel is deactivated, and Destroy takes effect at the
        // end of the frame.
        gameObject.SetActive(false);
        Mystadium.ReklamBasla(Reklamlar[ID].Reklamlogo, Reklamlar[ID].Reklamoffer, Reklamlar[ID].Reklamsuresi, Reklamlar[ID].Reklamtekrarsayisi, Reklamlar[ID].Reklamminseyirci,Reklamlar[ID].Reklamname);
        for (int i = 0; i < Reklamlar.Count; i++)
        {
            Askidareklamlar[i].GetComponent<ReklamSlot>().Mybutton.onClick.RemoveAllListeners();
            Destroy(Askidareklamlar[i]);
        }
    }



    // Update is called once per frame
    void Update ()
    {
		
	}
}
