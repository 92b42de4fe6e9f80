using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hotel building that opens its room menu once it is owned or rented.
/// </summary>
public class Hotel : MonoBehaviour
{
    public int MaxOda = 6;
    public int Odaprice = 50;
    public int CurrentOda;

    public GameObject HotelRealmenu;
    public Transform Menukonum;
    GameObject gecicimenu;
    public Button BinaBtn;

    public bool Owned;
    public bool Rented;


    public int Level;

    int aracsayisi;


    // Use this for initialization
    void Start()
    {

        if (GetComponent<Bina>().Owned)
        {
            Owned = true;
            // A building that is both owned and rented adds the listener twice, so the menu opens
            // twice per click.
            HotelSettings();

        }
        if (GetComponent<Bina>().Rented)
        {
            Rented = true;
            HotelSettings();

        }

    }

    public void UpgradeHotel()
    {
        Level += 1;
    }

    public void Createmenu()
    {

        if (Level == 0)
        {
            MaxOda = 6;
            Odaprice = 50;
        }
        //Here we check how many empty rooms we have.

        aracsayisi = 0;
        // Free rooms are all slots minus the occupied ones, e.g. 6 slots with 2 cars gives 4.
        for (int a = 0; a < GetComponent<istasyonslots>().Slots.Length; a++)
        {
            if (GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().Aracvar)
            {
                aracsayisi += 1;
            }
        }
        CurrentOda = GetComponent<istasyonslots>().Slots.Length - aracsayisi;


        gecicimenu = Instantiate(HotelRealmenu, Menukonum);
        gecicimenu.GetComponent<hotelMenu>().Hotelmenuyazilari(MaxOda, CurrentOda, Odaprice, Owned, this.gameObject);

    }

    public void HotelSettings()
    {

        // Each call adds another listener, so Createmenu runs once for every call made.
        BinaBtn.onClick.AddListener(Createmenu);
        Debug.Log("addlistener oldu");


    }

    public void kirlandi()
    {
        BinaBtn.onClick.AddListener(Createmenu);
        Rented = true;
    }

    public void satinalindi()
    {
        BinaBtn.onClick.AddListener(Createmenu);
        Owned = true;
    }

}
