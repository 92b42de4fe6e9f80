/*
 * Fills a hotel menu with the room count, free rooms and room price, and hides the protector
 * overlay when the hotel is owned. It also wires the close button and the buy button, which calls
 * the building's BinaBuypressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class hotelMenu : MonoBehaviour
{

    public Text Odasayisi;
    public Text simdikiodasayisi;
    public Text Roomprice;
    public Button CloseBtn;
    public Button UpgradeBtn;
    public Button Buy;
    public GameObject protector;

    // Use this for initialization
    void Start()
    {

    }

    public void Hotelmenuyazilari(int odasayisi, int simodasayisi, int roomprice, bool owned,GameObject Bina)
    {

        Odasayisi.text = "" + odasayisi;
        simdikiodasayisi.text = "" + simodasayisi;
        Roomprice.text = "" + roomprice + "$";

        if (owned)
        {
            protector.SetActive(false);
        }
        else
        {
            protector.SetActive(true);
        }

        CloseBtn.onClick.AddListener(Deletemenu);
        // Bina is looked up on the object passed in, so that object must carry one.
        Buy.onClick.AddListener(Bina.GetComponent<Bina>().BinaBuypressed);
    }

    public void Deletemenu()
    {
        CloseBtn.onClick.RemoveListener(Deletemenu);
        Destroy(this.gameObject);


    }

}
