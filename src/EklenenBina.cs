/*
 * Drives a building plot through construction. At level 4 it counts down the remaining seconds and
 * shows them. At level 5 it swaps in the building's sprite, enables its button and adds the
 * component whose class name equals Binaname. Start resumes either state from the saved level and
 * remaining time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Firebase.Database;

public class EklenenBina : MonoBehaviour
{
    public int Binalevel;
    public string Binaname;
    int yapimsuresi;
    float insaatsurefloat;
    public int insaatkalanzaman;
    public Sprite Eklenenbinaresmi;
    Image Araziresmi;
    public Sprite Construction;
    bool Gerisayimbasladi;
    public GameObject Zamangosterge;
    Binaresimleri mybinaresimeri;
    public Button Binabuttonu;
    public GameObject Binabuybutton;

    // Start is called before the first frame update
    void Start()
    {
        Araziresmi = GetComponent<Image>();
        // The float copy carries fractional frame time, while the int field holds whole seconds.
        insaatsurefloat = insaatkalanzaman;
        mybinaresimeri = FindObjectOfType<Binaresimleri>();
        if (Binalevel == 5)
        {
            Insaatbitti();
        }
        // A plot saved at level 4 goes on with its construction.
        if (Binalevel == 4)
        {
            insaatbaslasin(insaatkalanzaman);
        }
        // Only insaatbaslasin sets this flag, so the timer shows only for a plot under
        // construction.
        if(Gerisayimbasladi == true)
        {
            Araziresmi.sprite = Construction;
            Zamangosterge.SetActive(true);
        }
        else
        {
            Zamangosterge.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Gerisayimbasladi == true)
        {
            insaatsurefloat-= Time.deltaTime;
            // Truncation makes 0.9 seconds read as 0, so construction ends once less than a second
            // is left. A value of 3725 seconds displays as 01:02:05.
            insaatkalanzaman = (int)insaatsurefloat;
            Zamangosterge.GetComponent<Text>().text = TimeSpan.FromSeconds(insaatkalanzaman).ToString();
            if (insaatkalanzaman <= 0)
            {
                Gerisayimbasladi = false;
                Insaatbitti();
            }
        }
    }
    public void insaatbaslasin (int insaatsuresi)
    {
        Araziresmi.sprite = Construction;
        Binalevel = 4;
        insaatkalanzaman = insaatsuresi;
        insaatsurefloat = insaatkalanzaman;
        Gerisayimbasladi = true;
        Zamangosterge.SetActive(true);
        Binabuybutton.SetActive(false);
    }

    public void Insaatbitti()
    {
        Binalevel = 5;
        // A null name skips both the sprite lookup and the added component. When names repeat, the
        // last matching entry's sprite wins.
        if(Binaname != null)
        {
            for (int a = 0; a < mybinaresimeri.binaresimleri.Count; a++)
            {
                if(Binaname == mybinaresimeri.binaresimleri[a].BinaName)
                {
                    Eklenenbinaresmi = mybinaresimeri.binaresimleri[a].Binaresmi;
                    Araziresmi.sprite = Eklenenbinaresmi;
                }
            }
        }
        Binabuttonu.interactable = true;
        Binabuttonu.GetComponent<Image>().enabled = true;
        if (Binaname != null)
        {
            // Type.GetType resolves the name to a class. For example, "Carwash" adds the Carwash
            // component, which then runs its own Start.
            gameObject.AddComponent(Type.GetType(Binaname)) ;
        }
        Zamangosterge.SetActive(false);
        Binabuybutton.SetActive(false);
    }

}
