/*
 * While a vehicle is assigned through Yikamabasla, counts a percentage down from 100 and mirrors
 * it into two sliders every frame. Once the value drops below 50, it lightens the vehicle's color
 * by adding 0.5 to its HSV value and applies the result to the vehicle's third child Image.
 * Yikamabitti stops the countdown and resets both sliders to 100.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;


public class Yikamaninyuzdesi : MonoBehaviour
{
    public Slider Slider;
    public Slider yikamaslideric;
    public Transform pos1;
    public Transform pos2;
    public bool Yikamabasladi;
    public Vector3 suankiposizyon;
    public GameObject Arac;
    public float yuzdehizi;
    public float Yikamayuzdesi;
    public bool colorlightened;
    float H, S, V;
    // Start is called before the first frame update

    
    void Start()
    {
        
        Yikamabasladi = false;
        Slider.value = 0;
        Yikamayuzdesi = 100;
        yuzdehizi = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (Yikamabasladi)
        {

            // At the default rate of 5, the value falls 5 per second, so it goes from 100 to below
            // 50 after about 10 seconds.
            Yikamayuzdesi -= Time.deltaTime * yuzdehizi;
            yikamaslideric.value = Yikamayuzdesi;
            Slider.value = yikamaslideric.value;

            // colorlightened limits the lightening to once per vehicle. Yikamabasla resets it for
            // the next vehicle.
            if (Yikamayuzdesi<50 && !colorlightened)
            {
                Color carcolor = Arac.GetComponent<hareket>().carcolor;
                Color.RGBToHSV(carcolor, out H, out S, out V);
                V = V + 0.5f;
                Color newcolor = Color.HSVToRGB(H, S, V);
                Image[] imagenin = Arac.GetComponentsInChildren<Image>();
                // Index 2 follows GetComponentsInChildren order, so the vehicle needs at least
                // three Images.
                imagenin[2].color = newcolor;

                colorlightened = true;
            }

           
            
        }
    }

    public void Yikamabasla(GameObject araccc)
    {
        Arac = araccc.gameObject;
        colorlightened = false;
        Yikamabasladi = true;
    }
    
    public void Yikamabitti()
    {
        Yikamabasladi = false;
        Arac = null;
        Yikamayuzdesi = 100;
        yikamaslideric.value = Yikamayuzdesi;
        Slider.value = yikamaslideric.value;
    }
}
