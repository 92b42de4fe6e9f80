/*
 * Runs a prize wheel. A spin starts a coroutine that drives the hinge motor for one second at a
 * random speed. Update then waits for the wheel's angular velocity to reach zero and reads the
 * landed index from TriggerReward to show its sprite. Getrewardclicked grants the prize for that
 * index through Scoremanager and turns the spin buttons back on. spinning blocks exiting and new
 * spins while the wheel turns. Start expects a DailyReward and a Scoremanager in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WheelMenu : MonoBehaviour
{
    public Button freespin;
    public Button diamondspin;
    public Button Getreward;
    public Button butonExit;
    /// <summary>
    /// Set at the start of Spinwheel and cleared only when Update sees the wheel at rest.
    /// </summary>
    bool spinning;
    bool freeready;
    int rewardno;

    public Sprite supriz;
    public Image Rewardimage;
    public Sprite[] Rewardsprites;
    public HingeJoint2D Tekerlekhinge;
    public int[] rewardnekadar;
    DailyReward mydailyrew;
    Scoremanager myscoremanager;
    
    public Text remainingtime;
    
    public TriggerReward mytriggerreward;
    // Start is called before the first frame update
    void Start()
    {
        
        
        Rewardimage.sprite = supriz;
        mydailyrew = FindObjectOfType<DailyReward>();
        myscoremanager = FindObjectOfType<Scoremanager>();
        Getreward.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies DailyReward's countdown every frame, so the text written by FreeReady lasts only
        // until the next frame.
        remainingtime.text = mydailyrew.timetext.text;

        // The stop test is an exact comparison with zero. Spinwheel sets the velocity to 1 first,
        // so this test doesn't end the spin before the motor moves the wheel.
        if (spinning && Tekerlekhinge.GetComponent<Rigidbody2D>().angularVelocity == 0)
        {
            spinningstoppedcheck(mytriggerreward.Rewaardint);
            spinning = false;
        }
    }
    public void spinningstoppedcheck(int rewardinyo)
    {
        Soundmanager.Playsound("WheelPrice");

        rewardno = rewardinyo;
        // rewardno indexes Rewardsprites, so the TriggerReward value must be a valid index into
        // that array.
        Rewardimage.sprite = Rewardsprites[rewardno];
        Getreward.interactable = true;
        diamondspin.interactable = false;
        freespin.interactable = false;



       
       
    }
    public void Getrewardclicked()
    {
        butonExit.interactable = true;
        // Diamond spin comes back only with two or more diamonds. Otherwise it stays disabled from
        // spinningstoppedcheck.
        if (Scoremanager.Diamonds>=2)
        {
            diamondspin.interactable = true;
        }

        if (freeready)
        {
            freespin.interactable = true;
        }
        Getreward.interactable = false;
        Rewardimage.sprite = supriz;
        // Each branch matches index n-1. For example, index 2 gives 2 + 1 == 3 and calls
        // DiamondsEkle(4). An index outside 0 to 7 grants nothing.
        if (rewardno + 1 == 1)
        {
            myscoremanager.MalzemeEkle(3, 5);

        }
        if (rewardno + 1 == 2)
        {
            myscoremanager.MalzemeEkle(4, 5);
        }
        if (rewardno + 1 == 3)
        {
            myscoremanager.DiamondsEkle(4);

        }
        if (rewardno + 1 == 4)
        {
            myscoremanager.MalzemeEkle(1, 5);
        }
        if (rewardno + 1 == 5)
        {

            myscoremanager.MalzemeEkle(0, 5);
        }
        if (rewardno + 1 == 6)
        {
            myscoremanager.MalzemeEkle(2, 5);
        }
        if (rewardno + 1 == 7)
        {

            myscoremanager.MoneyAddUpdate(100f) ;
        }
        if (rewardno + 1 == 8)
        {
            
            myscoremanager.EnergybarUpdate(-20);
        }


    }
    public void FreeReady()
    {
        remainingtime.text = "readyto spin";
        freespin.interactable = true;
        freeready = true;
    }
    public void Freespinclicked()
    {
        if (!spinning)
        {
            mydailyrew.rewardClicked();
            freespin.interactable = false;
            freeready = false;
            StartCoroutine("Spinwheel");
        }
    }
    public void Diamondspinclicked()
    {
        if (!spinning)
        {
            // More than one diamond is required, and two are removed before the spin starts.
            if (Scoremanager.Diamonds >1)
            {
                myscoremanager.Diamondscikar(2);

                diamondspin.interactable = false;
                StartCoroutine("Spinwheel");
            }
            
        }
    }
    public void Exitbtn()
    {
        if (!spinning)
        {
            // Exiting is ignored while the wheel turns.
            Destroy(this.gameObject);
        }
       
    }
    IEnumerator Spinwheel()
    {
        spinning = true;
        // A nonzero velocity is set right away so Update's zero check doesn't fire before physics
        // moves the wheel.
        Tekerlekhinge.GetComponent<Rigidbody2D>().angularVelocity = 1;
        Tekerlekhinge.useMotor = true;
        // JointMotor2D is a struct, so it has to be copied, changed and assigned back for the new
        // speed to take effect.
        JointMotor2D moto = Tekerlekhinge.motor;
        // A speed between 180 and 900 varies how far the wheel coasts.
        moto.motorSpeed = Random.Range(180f, 900f);
        Tekerlekhinge.motor = moto;
        butonExit.interactable = false;
        yield return new WaitForSeconds(1f);
        // The motor powers the wheel for one second only. After that it coasts to rest under
        // physics, and the exit button stays off until Getrewardclicked.
        Tekerlekhinge.useMotor = false;
    }
}
