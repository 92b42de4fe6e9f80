/*
 * Shows a building's slots according to player level. All slots start hidden; then a Gas Station
 * at level 1 or more shows the first two and a Hotel at level 2 or more shows all. Any other
 * building name keeps every slot hidden.
 */
using UnityEngine;

public class istasyonslots : MonoBehaviour
{
    public GameObject[] Slots;

    private Bina baglibina;
    // Start is called before the first frame update
    void Start()
    {
        baglibina = GetComponent<Bina>();

        foreach (GameObject item in Slots)
        {
            item.SetActive(false);
        }

        // Slotsactivate only ever turns slots on, so calling it again after a level-up reveals new
        // slots without hiding any.
        Slotsactivate();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Slotsactivate()
    {
        if(baglibina.Binaname=="Gas Station" && Scoremanager.PlayerLevel>=1)
        {
            Slots[0].SetActive(true);
            Slots[1].SetActive(true);
        }

        if (baglibina.Binaname == "Hotel" && Scoremanager.PlayerLevel >= 2)
        {
            foreach (var item in Slots)
            {
                item.SetActive(true);
            }

        }

    }
}
