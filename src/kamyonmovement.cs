/*
 * Moves a truck toward End while Moving is set, showing its slider only while the truck is
 * stopped. Movekamyon and Stopkamyon change the flag, the slider and the AudioSource together.
 */
using UnityEngine;
using UnityEngine.UI;

public class kamyonmovement : MonoBehaviour
{
    public Canvas Mycanvas;
    public Transform End;

    public Slider Myslider;

    public bool Moving;

    int hiz = 4;
    void Start()
    {
        Myslider.gameObject.SetActive(false);

        if(Moving==false)
        {
            Myslider.gameObject.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Moving == true)
        {
            // The step is per frame, not per second: hiz 4 with a canvas scaleFactor of 1.5 moves
            // up to 6 units each frame and stops exactly at End.
            gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, End.position, hiz * Mycanvas.scaleFactor);
        }
    }

    public void Movekamyon()
    {
        Moving = true;
        Myslider.gameObject.SetActive(false);
        GetComponent<AudioSource>().Play();
    }

    public void Stopkamyon()
    {
        Moving = false;
        Myslider.gameObject.SetActive(true);
        GetComponent<AudioSource>().Stop();

    }



}
