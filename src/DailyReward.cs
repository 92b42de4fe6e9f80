using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prize wheel's daily free spin, missing from the sources and written from Wheel and
/// WheelMenu. It is due once a day by TimeManager's date; the day of the last claim is kept in
/// PlayerPrefs. Until it is due, timetext shows the time left to midnight.
/// </summary>
public class DailyReward : MonoBehaviour
{
    public Text timetext;
    Wheel mywheel;
    bool bildirildi;

    // Start is called before the first frame update
    void Start()
    {
        mywheel = FindObjectOfType<Wheel>();
    }

    // Update is called once per frame
    void Update()
    {
        // No date until the time server has answered.
        if (TimeManager.sharedInstance == null || TimeManager.sharedInstance.getCurrentTimeNow() == null)
        {
            return;
        }
        if (PlayerPrefs.GetInt("oduldegunu") != TimeManager.sharedInstance.getCurrentDateNow())
        {
            timetext.text = "readyto spin";
            if (!bildirildi)
            {
                bildirildi = true;
                mywheel.FreeSpinReady();
            }
        }
        else
        {
            int kalan = 86400 - TimeManager.sharedInstance.Suankizaman() % 86400;
            timetext.text = string.Format("{0:00}:{1:00}:{2:00}", kalan / 3600, kalan / 60 % 60, kalan % 60);
        }
    }

    /// <summary>
    /// Claims today's free spin; the next one falls due when the date changes.
    /// </summary>
    public void rewardClicked()
    {
        PlayerPrefs.SetInt("oduldegunu", TimeManager.sharedInstance.getCurrentDateNow());
        bildirildi = false;
    }
}
