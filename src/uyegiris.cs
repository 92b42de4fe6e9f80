/*
 * Handles email and password sign-in and sign-up with Firebase Auth. It moves three player values
 * (diamonds, level, Money) between Scoremanager, the Realtime Database under users/UserId, and
 * onlyONE. Start resolves Firebase dependencies, and InitializeFirebase then subscribes
 * AuthStateChanged and calls it once for the current state. A sign-in seen there updates the UI
 * and calls LoadtoUnity, which fills onlyONE and enables the start button. The object persists
 * across scenes as one shared instance.
 */
using Firebase;
using Firebase.Auth;
using Firebase.Extensions;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using Firebase.Database;
using Firebase.Unity.Editor;

public class uyegiris : MonoBehaviour
{
    public InputField email;
    public InputField password;
    FirebaseAuth auth;
    FirebaseUser user;
    public string Takeusername;
    public Text Loggedwith;
    public Text BILGItext;
    public Button startbutton;
    public bool datarecieved;
    public Button SigninBtn;

    public GameObject UYEgirispanel;
    public onlyONE myonlyone;

    /// <summary>
    /// The first instance to wake becomes the shared one. Later copies destroy their own GameObject
    /// in Awake.
    /// </summary>
    public static uyegiris sharedInstance = null;

    Scene currentscene;

    private void Awake()
    {
        if (sharedInstance == null)
        {
            sharedInstance = this;
        }
        else if (sharedInstance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        
    }

    // Start is called before the first frame update
    void Start()
    {
        datarecieved = false;

        // ContinueWithOnMainThread runs the callback on Unity's main thread, so it can call
        // InitializeFirebase and Unity APIs.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task => {
            var dependencyStatus = task.Result;
            // auth is assigned only when dependencies are available. Otherwise the status is only
            // logged.
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                InitializeFirebase();
                                     

            }
            else
            {
                Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });
    }

    

    void InitializeFirebase()
    {

        FirebaseApp app = FirebaseApp.DefaultInstance;
        // NOTE: You'll need to replace this url with your Firebase App's database
        // path in order for the database connection to work correctly in editor.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(app, "https://game-database.example/");
        // A database URL from the app options replaces the one set just above.
        if (app.Options.DatabaseUrl != null)
            FirebaseEditorExtensions.SetEditorDatabaseUrl(app, app.Options.DatabaseUrl);

        auth = FirebaseAuth.DefaultInstance;

       
        auth.StateChanged += AuthStateChanged;
        // Calling the handler once applies the current auth state right away instead of waiting
        // for the next change.
        AuthStateChanged(this, null);
    }

    // Update is called once per frame
    void Update()
    {
               
    }

    public void OnApplicationQuit()
    {
        currentscene = SceneManager.GetActiveScene();

        // Saves happen only when the active scene has build index 1. user must already be set by a
        // sign-in.
        if (currentscene.buildIndex==1)
        {
            // Each value is a separate write that isn't awaited, so a quit can leave only some of
            // them stored.
            FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).Child("diamonds").SetValueAsync(Scoremanager.Diamonds);
            FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).Child("level").SetValueAsync(Scoremanager.PlayerLevel);
            FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).Child("Money").SetValueAsync(Scoremanager.Money);
        }

        
       
        

        

    }
    /// <summary>
    /// Same three writes as on quit, in any scene. Each one is sent without waiting for the result.
    /// </summary>
    public void loadtofirebaseDATA()
    {

        FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).Child("diamonds").SetValueAsync(Scoremanager.Diamonds);
        FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).Child("level").SetValueAsync(Scoremanager.PlayerLevel);
        FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).Child("Money").SetValueAsync(Scoremanager.Money);
    }

    public void LoadtoUnity()
    {
        // The continuation runs on the main thread, since it sets UI text and interactable.
        FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(user.UserId).GetValueAsync().ContinueWithOnMainThread(task =>
        {
            // On failure, the start button keeps the disabled state set in AuthStateChanged.
            if (task.IsFaulted)
            {
                Loggedwith.text = LocalizationManager.instance.UpdateOnlyOneText("datanotrecieved");
               
            }
            else if (task.IsCompleted)
            {
                DataSnapshot snapshot = task.Result;

            

                // A record with children counts as a returning player. No record means a new start
                // that enables the button and leaves onlyONE unchanged.
                if (snapshot != null && snapshot.ChildrenCount > 0) 
                {

                        // A child that was never written, e.g. when the app closed between the
                        // three writes, reads as 0, a new player's value.
                        string gelenMONEYdata = (snapshot.Child("Money").Value ?? 0).ToString();
                        string gelendiamonddata = (snapshot.Child("diamonds").Value ?? 0).ToString();
                        string gelenleveldata = (snapshot.Child("level").Value ?? 0).ToString();


                        // Parsing fails on stored text that isn't a number in the expected form.
                        // The exception then stays inside this continuation, and the button stays
                        // disabled.
                        float moneydonustursayiya = float.Parse(gelenMONEYdata);
                        int diamonddonustursayiya = int.Parse(gelendiamonddata);
                        int leveldonustursayiya = int.Parse(gelenleveldata);



                        // Loaded values go to the onlyONE instance, not to Scoremanager.
                        onlyONE.instance.Moneyfromfirebase = moneydonustursayiya;
                        onlyONE.instance.Diamondfromfirebase = diamonddonustursayiya;
                        onlyONE.instance.Levelfromfirebase = leveldonustursayiya;

                        // The start button is enabled only after all three values are stored.
                        startbutton.interactable = true;

                        

                    Loggedwith.text = LocalizationManager.instance.UpdateOnlyOneText("datarecieved");
                   
                }
                else
                {
                   
                    startbutton.interactable = true;
                   
                    Loggedwith.text = LocalizationManager.instance.UpdateOnlyOneText("newstart");

                }
               
            }
        });
    }


    /// <summary>
    /// Success here only hides the message and records the email. The login UI changes come from
    /// AuthStateChanged through the StateChanged event.
    /// </summary>
    public void Signin()
    {
        BILGItext.gameObject.SetActive(true);
        BILGItext.text = "INITIALIZING PLEASE WAIT";
        
        auth.SignInWithEmailAndPasswordAsync(email.text, password.text).ContinueWithOnMainThread(task =>
        {
            // A cancelled task returns with the wait message still shown.
            if (task.IsCanceled)
            {
                return;
            }
            if (task.IsFaulted)
            {
                  AggregateException exception = task.Exception;

                    if (exception != null)
                    {
                        FirebaseException firebaseEx = null;
                        // The first FirebaseException among the inner exceptions supplies the
                        // shown message. If there is none, the wait text stays.
                        foreach (Exception e in exception.InnerExceptions)
                        {
                            firebaseEx = e as FirebaseException;
                            if (firebaseEx != null)
                            {
                            break;
                            }
                        };

                    if (firebaseEx != null)
                    {
                        BILGItext.gameObject.SetActive(true);
                        BILGItext.text = "" + firebaseEx.Message;
                       
                    }
                }
               
                return;
            }

            FirebaseUser newUser = task.Result;
            BILGItext.gameObject.SetActive(false);
           
            Takeusername = newUser.Email;
        });
    }

    /// <summary>
    /// Creating an account also signs that user in, so AuthStateChanged then runs the same flow as
    /// a sign-in.
    /// </summary>
    public void SignUp()
    {
        BILGItext.gameObject.SetActive(true);
        BILGItext.text = "INITIALIZING PLEASE WAIT";

        auth.CreateUserWithEmailAndPasswordAsync(email.text, password.text).ContinueWithOnMainThread(task => {
            if (task.IsCanceled)
            {
                BILGItext.text = "CreateUserWithEmailAndPasswordAsync was canceled.";
                return;
            }

            if (task.IsFaulted)
            {
                AggregateException exception = task.Exception;

                if (exception != null)
                {
                    FirebaseException firebaseEx = null;
                    foreach (Exception e in exception.InnerExceptions)
                    {
                        firebaseEx = e as FirebaseException;
                        if (firebaseEx != null)
                        {
                            break;
                        }
                    };

                    if (firebaseEx != null)
                    {
                        BILGItext.gameObject.SetActive(true);
                        BILGItext.text = "" + firebaseEx.Message;

                    }
                }

                return;
            }

            // Firebase user has been created.
            FirebaseUser newUser = task.Result;
            BILGItext.gameObject.SetActive(false);

        });

      
    }
    void AuthStateChanged(object sender, System.EventArgs eventArgs)
    {
        // Compares references, so the handler acts only when CurrentUser differs from the stored
        // user.
        if (auth.CurrentUser != user)
        {
            // Any change to a non-null user counts as a sign-in, including a switch from one
            // account to another. A change to null after a user counts as a sign-out and shows the
            // login panel again.
            bool signedIn = user != auth.CurrentUser && auth.CurrentUser != null;
            if (!signedIn && user != null)
            {
                startbutton.interactable = false;
                UYEgirispanel.SetActive(true);
                BILGItext.gameObject.SetActive(true);
                BILGItext.text = " YOU ARE LOGGED OUT";
                SigninBtn.gameObject.SetActive(true);
            }
            // Stored before the sign-in branch, because LoadtoUnity reads user.UserId.
            user = auth.CurrentUser;
            if (signedIn)
            {

                Loggedwith.gameObject.SetActive(true);
                Loggedwith.text =LocalizationManager.instance.UpdateOnlyOneText("login")+" (" + user.Email + ") "+ LocalizationManager.instance.UpdateOnlyOneText("gettingdata");
                startbutton.interactable = false;
                UYEgirispanel.SetActive(false);
               


                LoadtoUnity();

                Takeusername = user.Email;
                Debug.Log(Takeusername);
            }
        }
    }



}
