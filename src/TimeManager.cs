using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// A singleton kept across scenes. Any duplicate object is destroyed in Awake.
    /// </summary>
    public static TimeManager sharedInstance = null;
    string _timeData;
    string _currentTime;
    int currentimeseconds;
    int suankizaman;
    string _currentDate;
    public string _cikiszamani;
    int Hour;
    int Minutes;
    int Seconds;
    int Oyunicisure;
    int Oyundisisure;
    public string _url = "http://time.example/Gettime.php";
    public Text internetvarmi;

    public Button StartButton;
    public bool gungecmis;
    void Awake()
    {
        //check if instance already exists  
        if (sharedInstance == null)
        {
            //if not, set instance to this  
            sharedInstance = this;
        }
        //If instance already exists and it's not this:  
        else if (sharedInstance != this)
        {
            //Destroy this, this enforces our singleton pattern so there can only be one instance of TimeManager.  
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    public IEnumerator getTime()
    {
        Debug.Log("connecting to php");
        WWW www = new WWW(_url);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("Error to getting time");
            internetvarmi.text = LocalizationManager.instance.UpdateOnlyOneText("problem");
            StartButton.interactable = false;
        }
        else
        {
            Debug.Log("got the php information");
            StartButton.interactable = true;
            _timeData = www.text;
            // Expects the response as "date/time". A reply with no '/' throws an exception here.
            string[] _timeDataParts = _timeData.Split('/');
            _currentDate = _timeDataParts[0];
            _currentTime = _timeDataParts[1];

        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Start stays locked until the time request succeeds. With no internet the request is
        // never made.
        StartButton.interactable = false;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            internetvarmi.text = LocalizationManager.instance.UpdateOnlyOneText("nointernet");
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            internetvarmi.text = LocalizationManager.instance.UpdateOnlyOneText("yesinternet");
            StartCoroutine("getTime");
        }

    }

    public int getCurrentDateNow()
    {

        string[] _currentDateParts = _currentDate.Split('-');
        // Joins the three date parts (MM-dd-yyyy) into one integer for comparing days, year first so
        // that it keeps calendar order across a new year.
        return int.Parse(_currentDateParts[2] + _currentDateParts[0] + _currentDateParts[1]);

    }
    public int Getgun()
    {
        string[] _currentDateParts = _currentDate.Split('-');
        return int.Parse(_currentDateParts[1]);
    }
    public int Getay()
    {
        string[] _currentDateParts = _currentDate.Split('-');
        return int.Parse(_currentDateParts[0]);
    }
    public int Getyil()
    {
        string[] _currentDateParts = _currentDate.Split('-');
        return int.Parse(_currentDateParts[2]);
    }


    public string getCurrentTimeNow()
    {

        return _currentTime;

    }
    private int getCurrentStartTimeNowAsSeconds()
    {
        string[] _currentTimeParts = _currentTime.Split(':');
        Hour = int.Parse(_currentTimeParts[0]);
        Minutes = int.Parse(_currentTimeParts[1]);
        Seconds = int.Parse(_currentTimeParts[2]);
        currentimeseconds = Hour * 3600 + Minutes * 60 + Seconds;
        return currentimeseconds;
    }


    public int Oyunbasladiktansonrakisure()
    {
        // Seconds since launch, unaffected by timeScale.
        Oyunicisure = (int)Time.unscaledTime;


        return Oyunicisure;
    }
    public int Suankizaman()
    {
        // The server time at launch plus the time played. It can pass 86400 when a session crosses
        // midnight.
        suankizaman = getCurrentStartTimeNowAsSeconds() + Oyunbasladiktansonrakisure();
        return suankizaman;
    }
    public int Oyundisigecenzaman()
    {

        // If no exit was ever saved, both PlayerPrefs reads return 0, so a later date counts as a
        // past day.
        if (PlayerPrefs.GetInt("cikisgunu") == getCurrentDateNow())
        {

            Oyundisisure = getCurrentStartTimeNowAsSeconds() - PlayerPrefs.GetInt("oyundancikiszamani");

        }

        if ((PlayerPrefs.GetInt("cikisgunu") < getCurrentDateNow()))
        {
            // Treats any earlier saved day as exactly one day ago. Example: exit at 82800 (23:00)
            // and return at 3600 (01:00) gives 3600 + 86400 - 82800 = 7200 seconds.
            Oyundisisure = getCurrentStartTimeNowAsSeconds() + 86400 - PlayerPrefs.GetInt("oyundancikiszamani");

        }


        // If the saved day is later than today, the value from the previous call, or 0, is
        // returned.
        return Oyundisisure;
    }
    public void OnApplicationQuit()
    {
        // Stores the exit moment as seconds within the day together with the date, which is what
        // Oyundisigecenzaman compares against; without a server time there is nothing to store.
        if (_currentTime == null) return;
        PlayerPrefs.SetInt("oyundancikiszamani", Suankizaman());
        PlayerPrefs.SetInt("cikisgunu", getCurrentDateNow());
    }
}
