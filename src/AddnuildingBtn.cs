/*
 * One build option in a plot's build menu: Arazi binds its button to that plot, then reads
 * Sureofinsaat and the label text to start construction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AddnuildingBtn : MonoBehaviour
{
    public Text BtnText;
    public Button BtnAdd;
    public GameObject Arazi;
    public int Sureofinsaat;



    // Start is called before the first frame update
    void Start()
    {
    }
    public void Buttonayarlari(string Butonyazisi)
    {
        BtnText.text = Butonyazisi;
       

    }

    public void startbuilding()
    {
    }
}
