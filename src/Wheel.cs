/*
 * Spawns a wheel menu from the wheelmenu prefab under Menukonum, sets its spin buttons from the
 * free-spin flag and the diamond count, and forwards a free-spin click to DailyReward.
 * FreeSpinReady sets the flag and, when a menu instance exists, tells it directly through
 * WheelMenu.FreeReady. Clicking the free spin clears the flag. gecicimenu holds the latest
 * instance, and both FreeSpinReady and dailyrewardclicked act on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wheel : MonoBehaviour
{
    public Transform Menukonum;
    public GameObject wheelmenu;
    public DailyReward mydailyreward;
    public GameObject gecicimenu;
    public bool freespinready;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Menuacolustur()
    {
        // Each call makes a new instance and overwrites gecicimenu with it.
        gecicimenu = Instantiate(wheelmenu, Menukonum);
        if (freespinready)
        {
            gecicimenu.GetComponent<WheelMenu>().freespin.interactable = true;
        }
        // Two diamonds is also the amount WheelMenu.Diamondspinclicked removes for a spin.
        if (Scoremanager.Diamonds >= 2)
        {
            gecicimenu.GetComponent<WheelMenu>().diamondspin.interactable = true;
        }
        else
        {
            gecicimenu.GetComponent<WheelMenu>().diamondspin.interactable = false;
        }
        gecicimenu.GetComponent<WheelMenu>().freespin.interactable = freespinready;
        gecicimenu.GetComponent<WheelMenu>().freespin.onClick.AddListener(dailyrewardclicked);


        
    }

    public void FreeSpinReady()
    {
        
        freespinready = true;
        if (gecicimenu == null)
        {
            
        }
        else
        {
            gecicimenu.GetComponent<WheelMenu>().FreeReady();
        }
        
    }

    public void dailyrewardclicked()
    {
        
        // Removing the listener first makes one click reward once per opened menu. The next
        // listener comes from the next Menuacolustur.
        gecicimenu.GetComponent<WheelMenu>().freespin.onClick.RemoveListener(dailyrewardclicked);
        mydailyreward.rewardClicked();
        freespinready = false;
    }
}
