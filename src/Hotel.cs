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
        // Free rooms are all slots minus the occupied ones and the inactive (not built) ones, e.g.
        // 6 slots with 2 cars gives 4.
        for (int a = 0; a < GetComponent<istasyonslots>().Slots.Length; a++)
        {
            if (GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().Aracvar || !GetComponent<istasyonslots>().Slots[a].activeInHierarchy)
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

        // Here and in kirlandi and satinalindi the listener is removed before it is added, so a
        // hotel that is both owned and rented, or rented and then bought, opens one menu per click.
        BinaBtn.onClick.RemoveListener(Createmenu);
        BinaBtn.onClick.AddListener(Createmenu);
        Debug.Log("addlistener oldu");


    }

    public void kirlandi()
    {
        BinaBtn.onClick.RemoveListener(Createmenu);
        BinaBtn.onClick.AddListener(Createmenu);
        Rented = true;
    }

    public void satinalindi()
    {
        BinaBtn.onClick.RemoveListener(Createmenu);
        BinaBtn.onClick.AddListener(Createmenu);
        Owned = true;
    }

}
