/*
 * Slides the train toward End each frame while Moving is set, playing its AudioSource meanwhile.
 */
using UnityEngine;

public class Trainmovement : MonoBehaviour
{
    public Canvas Mycanvas;
    public Transform End;
    private int hiz = 4;
    public bool Moving;
    public bool cikisagit;
    AudioSource Mysource;


    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        if (Moving)
        {
            // The step is per frame, not per second. MoveTowards stops exactly at End, and Moving
            // stays true until StopTrain.
            this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position, End.position, hiz * Mycanvas.scaleFactor);

        }


    }

    public void MoveTrain()
    {
        Moving = true;
        GetComponent<AudioSource>().Play();
    }
    public void StopTrain()
    {
        Moving = false;
        GetComponent<AudioSource>().Stop();
    }
}
