/*
 * Moves a car along the waypoints in duraklar toward duraklar[hedefno], and Hedefgoster triggers
 * advance hedefno. While Sabit is false the car steps each frame toward the current waypoint, or
 * toward laststation once Cikisagit has been called; Sabit holds it at wash or hotel stops. Before
 * moving, it checks the waypoint: an occupied wait slot, station or hotel that is not the stop
 * listed in Carmanager.Duraklar sends the car to the exit instead of queueing.
 */
using UnityEngine;
using UnityEngine.UI;

public class hareket : MonoBehaviour
{
    
    //yikamaya kalacak araçlar için 1

    public int Aractype; // 0 normal, 1 yikaniyor, 2 kaliyor, 
    public Canvas Mycanvas;
    public GameObject[] duraklar;
    public GameObject laststation;

    public Image colorimage;
    public Image AracMask;
    public Color carcolor;

    public bool yikamastartta;
    public bool cikisagit;
    public bool Sabit;
    public float hiz;
    public int hedefno;
    public int Bahsis;

    public int KacLTalacak;

    /// <summary>
    /// Stay time in seconds, which Hotelmenulugonder shows as hours, minutes and seconds.
    /// </summary>
    public int Kalacagisure;
    public int Modelno;


    public bool menuac = true;

    Carmanager Mycarmanager;
    // Use this for initialization
    void Start()
    {
        
      Mycarmanager = FindObjectOfType<Carmanager>();
     
           Mycanvas = GameObject.Find("CanvasGame").GetComponent<Canvas>();
        
        colorimage.color = carcolor;



        // Index 0 is skipped, so a new car first heads to duraklar[1].
        if (hedefno == 0)
        {
            hedefno += 1;
        }
        menuac = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!Sabit)
        {
            if (cikisagit)
            {

                // The step is per frame and scaled by the canvas, e.g. hiz 2 on a canvas with
                // scaleFactor 1.5 moves up to 3 units each frame.
                this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position, laststation.transform.position, hiz*Mycanvas.scaleFactor);
            }
            else
            {
                if (duraklar[hedefno].GetComponent<yikamaonuwaitslot>() != null)
                {
                    // The stop held at Duraklar[1] is exempt, so cars may wait there even when it
                    // is taken; Duraklar[5] and Duraklar[7] play the same role below.
                    if (duraklar[hedefno].GetComponent<yikamaonuwaitslot>() != Mycarmanager.Duraklar[1])
                    {
                        if (duraklar[hedefno].GetComponent<yikamaonuwaitslot>().Arabavar)
                        {
                            Cikisagit();
                            // Returning skips the move for this frame; from the next frame the
                            // cikisagit branch applies.
                            return;
                        }
                    }
                   
                }

                if (duraklar[hedefno].GetComponent<istasyonmenulugonder>() != null)
                {
                    if (duraklar[hedefno].GetComponent<istasyonmenulugonder>() != Mycarmanager.Duraklar[5])
                    {
                        if (duraklar[hedefno].GetComponent<istasyonmenulugonder>().Araconde)
                        {
                            Cikisagit();
                            return;
                        }
                    }
                    
                }

                if (duraklar[hedefno].GetComponent<Hotelmenulugonder>() != null)
                {
                    if (duraklar[hedefno].GetComponent<Hotelmenulugonder>() != Mycarmanager.Duraklar[7])
                    {
                        if (duraklar[hedefno].GetComponent<Hotelmenulugonder>().Araconde)
                        {
                            Cikisagit();
                            return;
                        }
                    }
                    
                }



                this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position, duraklar[hedefno].transform.position, hiz*Mycanvas.scaleFactor);
            }
        }
    }


    public void Hareketet()
    {
        Sabit = false;
        yikamastartta = false;
    }

    public void Cikisagit()
    {
        // Type 100 matches none of the types in the Aractype comment, so the hotel trigger, which
        // wants type 2, ignores the leaving car.
        this.GetComponent<hareket>().Aractype = 100;
        cikisagit = true;
        Sabit = false;
        yikamastartta = false;
    }

    public void Yikaniyor()
    {
        Sabit = true;
        yikamastartta = true;
    }
}
