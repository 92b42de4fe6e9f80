// The login scene: sign up, sign in with the cloud data, server time, languages, sound and
// menus, and play.
using System.IO;
using System.Net;
using System.Net.Sockets;
using Example;
using Firebase.Auth;
using Firebase.Database;
using StandIns;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LoginTests : GameTest
    {
        /// <summary>
        /// The Play button waits for the server time, so its interactable flag is how these tests
        /// tell whether the start is unlocked.
        /// </summary>
        static bool StartInteractable()
        {
            return GameObject.Find("PlayButton").GetComponent<Button>().interactable;
        }

        [Fact]
        public void SignUpMakesTheAccountAndSignsIn()
        {
            // Signing up also signs in: the current user is the new account, the sign-in panel is
            // gone and the status reads "New game".
            SignUp("new@example.com");
            Assert.Equal("new@example.com", FirebaseAuth.DefaultInstance.CurrentUser.Email);
            Assert.Null(GameObject.Find("SignInPanel"));
            Assert.Equal("New game", TextOf("LoggedText"));

            // The app closed after the first of its three writes: the others read as 0.
            FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(FirebaseAuth.DefaultInstance.CurrentUser.UserId).Child("diamonds").SetValueAsync(4);
            // Only diamonds were written, so after a new start money and level come back as 0,
            // shown as "0.00$" and "0".
            Start();
            SignInAndPlay("new@example.com");
            Assert.Equal(("0.00$", "4", "0"), (TextOf("MoneyText"), TextOf("DiamondsText"), TextOf("LevelText")));
        }

        [Fact]
        public void SignUpErrorsShowFirebasesMessageAndMakeNoAccount()
        {
            // A five-character password gets Firebase's own message in InfoText and leaves no
            // signed-in user.
            SignUp("short@example.com", "12345");
            Assert.Contains("at least 6 characters", TextOf("InfoText"));
            Assert.Null(FirebaseAuth.DefaultInstance.CurrentUser);

            SignUp("used@example.com");
            Start();
            SignUp("used@example.com", "another1");
            Assert.Contains("already in use", TextOf("InfoText"));
        }

        [Fact]
        public void SignInAfterANewStartLoadsTheCloudData()
        {
            Play("cloud@example.com", 125.5f, 2);
            GameScene.Sm.DiamondsEkle(7);
            Host.Quit();

            // A new process: only the data folder's files are left.
            Host.Reset();
            Start();
            // A wrong password and then an empty address each leave a message in InfoText and no
            // sign-in; the data loads only on the third try, with both fields right.
            Type("Email", "cloud@example.com");
            Type("Password", "wrong-password");
            Click("SignInButton");
            Host.Wait(0.5f);
            Assert.Contains("password is invalid", TextOf("InfoText"));
            Type("Email", "");
            Type("Password", "secret1");
            Click("SignInButton");
            Host.Wait(0.5f);
            Assert.Equal("An email address must be provided.", TextOf("InfoText"));

            Type("Email", "cloud@example.com");
            Click("SignInButton");
            Host.Wait(0.5f);
            // "Data received" shows the cloud values arrived before Play, and the game then shows
            // them: 125.5 as "125.50$", 7 diamonds and level 2.
            Assert.Equal("Data received", TextOf("LoggedText"));
            ClickPlay();
            Assert.Equal(("125.50$", "7", "2"), (TextOf("MoneyText"), TextOf("DiamondsText"), TextOf("LevelText")));
        }

        [Fact]
        public void TheServerTimeUnlocksTheStart()
        {
            Assert.Equal("Connected", TextOf("InternetText"));
            Assert.True(StartInteractable());
            // getCurrentDateNow returns the day as a yyyyMMdd number, compared here with the local
            // clock.
            Assert.Equal(int.Parse(System.DateTime.Now.ToString("yyyyMMdd")), TimeManager.sharedInstance.getCurrentDateNow());

            // Binding port 0 gets a free port from the system, and stopping the listener leaves
            // nothing on that port, so the time request is refused at once.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/Gettime.php";
            closed.Stop();
            Start(url);
            Host.Wait(1f);
            Assert.Equal("Cannot reach the time server", TextOf("InternetText"));
            Assert.False(StartInteractable());

            // Start() reloads scene 0 with the default time URL; InternetReachable is set after it
            // and the scene loaded once more, so that load is the one that sees no connection.
            Start();
            Host.InternetReachable = false;
            Host.LoadScene(0);
            Host.Wait(1f);
            Assert.Equal("No internet connection", TextOf("InternetText"));
            Assert.False(StartInteractable());
        }

        [Fact]
        public void TheChosenLanguageIsLoadedAtTheNextStart()
        {
            Assert.Equal("Play", TextOf("PlayLabel"));
            Click("OptionsButton");
            // The language choice is stored and read at the next start, when the label and the
            // connection text come up in German.
            Click("GermanButton");
            Start();
            Assert.Equal("Spielen", TextOf("PlayLabel"));
            Assert.Equal("Verbunden", TextOf("InternetText"));
            SignUp("de@example.com");
            Assert.Equal("Neues Spiel", TextOf("LoggedText"));

            // An unknown key shows "couldnt find" on the label, while UpdateOnlyOneText returns
            // "notranslate" for the same key.
            LocalizedText unknown = GameObject.Find("PlayLabel").GetComponent<LocalizedText>();
            unknown.key = "no-such-key";
            unknown.UpdateallText();
            Assert.Equal("couldnt find", TextOf("PlayLabel"));
            Assert.Equal("notranslate", LocalizationManager.instance.UpdateOnlyOneText("no-such-key"));
        }

        [Fact]
        public void VolumeOptionsBackAndQuit()
        {
            Click("OptionsButton");
            Assert.Null(GameObject.Find("MainMenu"));
            // Options hides the main menu; the volume slider sets the mixer and saves the value to
            // PlayerPrefs.
            Assert.Null(Host.Slide("VolumeSlider", -20f));
            AudioMixer mixer = Object.FindObjectOfType<Soundmanager>().audiomixer;
            Assert.True(mixer.GetFloat("volume", out float volume));
            Assert.Equal(-20f, volume);
            Assert.Equal(-20f, PlayerPrefs.GetFloat("volume"));
            // The sound panel's slider moves the mixer to -35, but after a restart the options
            // slider shows -20, the value saved from it.
            Click("SoundButton");
            Assert.Null(Host.Slide("SoundSlider", -35f));
            mixer.GetFloat("volume", out volume);
            Assert.Equal(-35f, volume);
            Click("BackButton");
            Assert.NotNull(GameObject.Find("MainMenu"));
            Assert.Null(GameObject.Find("OptionsMenu"));

            Start();
            Click("OptionsButton");
            Assert.Equal(-20f, GameObject.Find("VolumeSlider").GetComponent<Slider>().value);
            Click("BackButton");
            // Quit on the main menu sets QuitRequested.
            Click("QuitButton");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void PlayLoadsTheGameScene()
        {
            SignUp("play@example.com");
            // With no wait after Play, one frame is stepped so the loading screen can be seen
            // before scene 1 replaces scene 0.
            ClickPlay(0f);
            Host.Step(Host.FrameTime);
            Assert.NotNull(GameObject.Find("LoadingScreen"));
            Host.Wait(2f);
            Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            Assert.NotNull(Object.FindObjectOfType<Scoremanager>());
            Assert.NotNull(Object.FindObjectOfType<uyegiris>());
            Assert.NotNull(TimeManager.sharedInstance);
            // Five more seconds run the game scene's updates, so NoExceptions also catches errors
            // thrown by them.
            Host.Wait(5f);
            NoExceptions();
        }
    }
}
