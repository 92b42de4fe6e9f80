/*
 * Wires the inspect button once, at Start. With Scoremanager.Lablevel at -1 it spawns the no-lab
 * menu, otherwise the inspect menu, both under Menukonumu. The choice is not revisited if the
 * level changes later.
 */
using UnityEngine;
using UnityEngine.UI;

public class inspectarea : MonoBehaviour
{
    public GameObject InspectBut;
    public Transform Menukonumu;
    public GameObject NoLabmenu;
    public GameObject InspectMenuprefab;
    private void Start()
    {
        if (Scoremanager.Lablevel == -1)
        {
            InspectBut.GetComponent<Button>().onClick.AddListener(NeedLabMenu);
        }
        else
        {
            InspectBut.GetComponent<Button>().onClick.AddListener(InspectMenu);
        }
    }

    void NeedLabMenu()
    {
        Instantiate(NoLabmenu, Menukonumu);
    }

    public void DeleteMenu(GameObject menu)
    {
        // Destroys whichever object is passed in, such as a spawned menu closing itself.
        Destroy(menu);
    }

    void InspectMenu()
    {
        Instantiate(InspectMenuprefab, Menukonumu);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
