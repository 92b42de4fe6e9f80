// Scene 0, the login scene, as the Unity editor would hold it: sign-in, time check, languages,
// sound, the main and options menus and the loading screen.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// Builds the login scene's objects in code; Player.Setup registers Create as the builder for
    /// build index 0, which Main loads first.
    /// </summary>
    public static class LoginScene
    {
        public static string TimeUrl;

        public static void Create()
        {
            Add<StartUpManager>("StartUpManager");
            LocalizationManager localization = Add<LocalizationManager>("LocalizationManager");
            onlyONE only = Add<onlyONE>("onlyONE");
            GameObject soundObject = Obj("Soundmanager");
            soundObject.AddComponent<AudioSource>();
            Soundmanager sound = soundObject.AddComponent<Soundmanager>();
            sound.audiomixer = new AudioMixer { name = "Mixer" };

            Transform canvas = Obj("Canvas").transform;
            canvas.gameObject.AddComponent<Canvas>();
            Menumanager menus = Add<Menumanager>("Menumanager");
            // Menumanager gets the same Soundmanager whose mixer is set just above, so both menus'
            // volume sliders end up with one sound object.
            menus.mysoundmanager = sound;

            GameObject main = Panel("MainMenu", canvas, true);
            GameObject options = Panel("OptionsMenu", canvas);
            GameObject soundMenu = Panel("SoundMenu", canvas);
            GameObject about = Panel("AboutMenu", canvas);
            menus.MainMenu = main;
            menus.OptionsMenu = options;
            menus.SoundMenu = soundMenu;
            menus.Aboutmenu = about;

            GameObject signPanel = Panel("SignInPanel", main.transform, true);
            uyegiris signIn = Add<uyegiris>("uyegiris");
            signIn.email = Add<InputField>("Email", signPanel.transform);
            signIn.password = Add<InputField>("Password", signPanel.transform);
            signIn.UYEgirispanel = signPanel;
            // Each label is made as a child of its button, so in the console's report it shows
            // under the button's path, for example
            // Canvas/MainMenu/SignInPanel/SignInButton/SignInLabel.
            signIn.SigninBtn = Btn("SignInButton", signPanel.transform, signIn.Signin);
            Txt("SignInLabel", signIn.SigninBtn.transform, "signin");
            Txt("SignUpLabel", Btn("SignUpButton", signPanel.transform, signIn.SignUp).transform, "signup");
            signIn.BILGItext = Txt("InfoText", main.transform);
            signIn.Loggedwith = Txt("LoggedText", main.transform);
            signIn.Loggedwith.gameObject.SetActive(false);
            signIn.myonlyone = only;

            Button play = Btn("PlayButton", main.transform, menus.Playgame);
            Txt("PlayLabel", play.transform, "play");
            // One button serves two scripts: uyegiris holds it as startbutton and TimeManager,
            // further down, as StartButton.
            signIn.startbutton = play;
            // The lambda captures main, so OptionMenu is handed the main menu panel; the back
            // button below hands Backtomainmenu the options panel the same way.
            Txt("OptionsLabel", Btn("OptionsButton", main.transform, () => menus.OptionMenu(main)).transform, "options");
            Txt("QuitLabel", Btn("QuitButton", main.transform, menus.Quitgame).transform, "quit");

            // Index 0 goes with the English button and 1 with the German one.
            Btn("EnglishButton", options.transform, () => localization.Languageint(0));
            Btn("GermanButton", options.transform, () => localization.Languageint(1));
            Slider volume = Sld("VolumeSlider", options.transform, -80f, 0f);
            // This slider reports to Menumanager.SetVolume and is kept as its Soundslider, while
            // the sound menu's slider reports to Soundmanager.SetVolume; both get the same -80 and
            // 0 arguments.
            volume.onValueChanged.AddListener(menus.SetVolume);
            menus.Soundslider = volume;
            Txt("BackLabel", Btn("BackButton", options.transform, () => menus.Backtomainmenu(options)).transform, "back");
            // This button only shows the sound menu; no button made here hides it again.
            Btn("SoundButton", options.transform, () => soundMenu.SetActive(true));
            Slider first = Sld("SoundSlider", soundMenu.transform, -80f, 0f);
            first.onValueChanged.AddListener(sound.SetVolume);
            sound.Firstslider = first;

            TimeManager time = Add<TimeManager>("TimeManager");
            time._url = TimeUrl ?? time._url;
            time.internetvarmi = Txt("InternetText", main.transform);
            time.StartButton = play;

            // The loading screen panel, its slider and its progress text go to Menumanager, which
            // holds them as loadingscreen, myslider and progtext.
            GameObject loading = Panel("LoadingScreen", canvas, true);
            menus.loadingscreen = loading;
            menus.myslider = Sld("LoadingSlider", loading.transform);
            menus.progtext = Txt("ProgressText", loading.transform);
        }
    }
}
