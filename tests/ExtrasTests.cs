// Tutorial, diamond shop, rewarded ad, messages and popups, game menus, pinch zoom, object pool and
// sounds.
using System.Linq;
using System.Reflection;
using Example;
using StandIns;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Audio;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ExtrasTests : GameTest
    {
        /// <summary>
        /// Counts only active objects whose name matches exactly, so an instantiated prefab is
        /// found by its "(Clone)" name and a destroyed or hidden one counts as gone; a count above
        /// 1 shows a menu was opened twice.
        /// </summary>
        static int Count(string name)
        {
            return Host.Objects.Count(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// Walks the tutorial from step 0 to 9, checking at each step that only the button that
        /// step waits for moves tutono on, and that any other button leaves it where it is.
        /// </summary>
        [Fact]
        public void TheTutorialGoesOnOnlyFromItsGameButtons()
        {
            Play();
            tutarialmanager tut = Object.FindObjectOfType<tutarialmanager>();
            Assert.Equal("Welcome! Let's run your city.", TextOf("TutorialText"));
            Click("TutorialNextButton");
            Assert.Equal("Repair your home first.", TextOf("TutorialText"));
            // At step 1 the Next button gives way to the home repair button: Host.Click returns a
            // message instead of null, which Click would have turned into a failure.
            Assert.NotNull(Host.Click("TutorialNextButton"));
            Assert.True(tut.evinkendibutonu.gameObject.activeInHierarchy);
            Click(tut.Homerepairbtn.name);
            Assert.Equal(2, tut.tutono);
            // A second click on the repair button leaves the step at 2, so each button counts only
            // at its own step.
            Click(tut.Homerepairbtn.name);
            Assert.Equal(2, tut.tutono);

            // Step 3 pans the map and waits for the wash's yes on the first car.
            Vector3 map = GameObject.Find("MapContent").transform.position;
            Click("TutorialNextButton");
            Host.Wait(0.5f);
            // Host.Click returns null once the entrance can be clicked, so the loop retries every
            // half second until a car is there; 40 tries cap the wait at about 20 seconds of game
            // time.
            for (int i = 0; Host.Click("WashEntrance") != null; i++)
            {
                Assert.True(i < 40, "no car at the wash");
                Host.Wait(0.5f);
            }
            // The map has moved when its content no longer stands where it stood before step 3.
            Assert.NotEqual(map, GameObject.Find("MapContent").transform.position);
            Click(tut.movecartoyes.name);
            Assert.Equal(4, tut.tutono);
            // Slot 2 clicked at step 4 is not that step's button, so tutono stays at 4.
            Click(tut.yikamaslot2.name);
            Assert.Equal(4, tut.tutono);
            Click("TutorialNextButton");
            // The recycle bin is opened and closed as the step asks; after that the text has moved
            // on to the queue step.
            Click("RecycleBinButton");
            Click("RecycleCloseButton");
            Assert.Equal("Cars wait in the queue.", TextOf("TutorialText"));

            // Slot 2 goes on from step 7 alone, to step 8.
            Click("TutorialNextButton");
            Click(tut.yikamaslot2.name);
            Assert.Equal("Earn money and grow.", TextOf("TutorialText"));
            // At step 8 slot 2 no longer moves the tutorial, and only Next takes it to the last
            // step.
            Click(tut.yikamaslot2.name);
            Click("TutorialNextButton");
            Assert.Equal("You are ready. Good luck!", TextOf("TutorialText"));
            // Finishing sets tutfinished, sets hedefte on the map view's hedefsec and hides Next;
            // slot 2 clicked after that leaves tutono at 9.
            Assert.True(tut.tutfinished);
            Assert.True(GameObject.Find("MapView").GetComponent<hedefsec>().hedefte);
            Assert.Null(GameObject.Find("TutorialNextButton"));
            Click(tut.yikamaslot2.name);
            Assert.Equal(9, tut.tutono);
            Click("TutorialCloseButton");
            Assert.Null(GameObject.Find("TutorialMenu"));
            NoExceptions();
        }

        /// <summary>
        /// Reaches step 2 and quits; a new start on the same data folder and account must show step
        /// 2's text again.
        /// </summary>
        [Fact]
        public void ASavedTutorialStepIsShownAgainAtStart()
        {
            Play();
            Click("TutorialNextButton");
            Click(Object.FindObjectOfType<tutarialmanager>().Homerepairbtn.name);
            // Start afterwards keeps DataPath, so the next run reads what this run wrote when it
            // quit.
            Host.Quit();
            Start();
            SignInAndPlay("player@example.com");
            Assert.Equal("Cars come to the car wash.", TextOf("TutorialText"));
            Assert.Equal(2, Object.FindObjectOfType<tutarialmanager>().tutono);
        }

        [Fact]
        public void TheShopShowsPricesAndOnlyAPaidPurchaseAddsDiamonds()
        {
            StandInStore.Price = "1,99 €";
            Play();
            Click("ShopButton");
            Assert.Equal("1,99 €", TextOf("Price200DiamondsText"));
            Click("Buy20DiamondsButton");
            Click("RestorePurchasesButton");
            Assert.Equal(0, Scoremanager.Diamonds);
            string log = string.Join("\n", Host.TakeLog());
            Assert.Contains("OnPurchaseFailed: FAIL. Product: '20dia'", log);
            Assert.Contains("Not supported on this platform", log);

            Object.FindObjectOfType<Depo>().Maxmat = 100;
            int diamonds = 0;
            // Each pack is made paid first, so the diamonds add up one pack at a time: 8, 28, 78,
            // 178, 378 and then 1378 after the 1000 pack.
            foreach (int pack in new[] { 8, 20, 50, 100, 200, 1000 })
            {
                StandInStore.MakeNextPurchasePaid();
                Click("Buy" + pack + "DiamondsButton");
                Assert.Equal(diamonds += pack, Scoremanager.Diamonds);
            }
            // After the diamond purchases, the five materials stand level at 11 each.
            Assert.Equal(new[] { 11, 11, 11, 11, 11 }, new[] { Scoremanager.iron, Scoremanager.glass, Scoremanager.wood, Scoremanager.concrete, Scoremanager.bricks });
        }

        [Fact]
        public void OnlyAFinishedAdGivesADiamond()
        {
            Play();
            Click("ShopButton");
            Click("ShopFreeTab");
            Click("WatchAdButton");
            Assert.Equal(1, Scoremanager.Diamonds);
            // Reklamdurumu is private, so reflection calls it with the other two results; the text
            // staying at "1" shows that a skipped or failed ad adds nothing.
            MethodInfo result = typeof(watchAD).GetMethod("Reklamdurumu", BindingFlags.Instance | BindingFlags.NonPublic);
            result.Invoke(Object.FindObjectOfType<watchAD>(), new object[] { ShowResult.Skipped });
            result.Invoke(Object.FindObjectOfType<watchAD>(), new object[] { ShowResult.Failed });
            Assert.Equal("1", TextOf("DiamondsText"));
        }

        [Fact]
        public void MessagesAndPopupsGoAwayAndOpenOnce()
        {
            Play();
            Click("CarWashButton");
            Click("BuyBuildingButton");
            // Buying the car wash with no money brings up the Notenough message under CanvasMenus.
            Assert.Equal("Not enough money", TextOf("CanvasMenus/Notenough(Clone)/NotenoughLabel"));
            FloatingTextController.CreateFloatingText("7$", GameObject.Find("WashEntrance").transform);
            // The popup for a floating text is expected at (-300, 300) in world space.
            Assert.Equal(new Vector3(-300f, 300f), GameObject.Find("Popup(Clone)").transform.position);
            // 1000 experience raises the level, which adds a LevelPopup to the messages already
            // up.
            Object.FindObjectOfType<Scoremanager>().ExperienceUpdate(1000);
            // After 1.1 seconds the floating popup is gone but the not-enough message is still up;
            // by 2.1 seconds in all, that message and the level popup are gone too.
            Host.Wait(1.1f);
            Assert.Equal(0, Count("Popup(Clone)"));
            Assert.Equal(1, Count("Notenough(Clone)"));
            Host.Wait(1f);
            Assert.Equal(0, Count("Notenough(Clone)") + Count("LevelPopup(Clone)"));

            // Two clicks open one menu; the second click must not stack a second copy.
            Click("UnderConstructionButton");
            Click("UnderConstructionButton");
            Assert.Equal(1, Count("UnderConstructionMenu(Clone)"));
            // The menu closes by itself after about three seconds, and its close button closes it
            // sooner.
            Host.Wait(3.1f);
            Assert.Equal(0, Count("UnderConstructionMenu(Clone)"));
            Click("UnderConstructionButton");
            Click("UnderConstructionMenuCloseButton");
            Assert.Equal(0, Count("UnderConstructionMenu(Clone)"));

            // InspectButton with no lab opens the NoLab menu, and that menu's close button removes
            // it.
            Click("InspectButton");
            Assert.Equal(1, Count("NoLabMenu(Clone)"));
            Click("NoLabMenuCloseButton");
            Assert.Equal(0, Count("NoLabMenu(Clone)"));
            NoExceptions();
        }

        [Fact]
        public void APanelClosesTheOthersAndTheExitMenuSetsTheVolume()
        {
            Play();
            // Opening the shop closes the energy menu, each shop tab hides the other tab's page,
            // and a second click on the shop button closes the shop.
            Click("EnergyPlusButton");
            Click("ShopButton");
            Assert.Null(GameObject.Find("EnergyMenu"));
            Click("ShopFreeTab");
            Assert.Null(GameObject.Find("BuyPage0"));
            Click("ShopPacksTab");
            Assert.Null(GameObject.Find("BuyPage1"));
            Click("ShopButton");
            Assert.Null(GameObject.Find("Buymenu"));

            Click("ExitButton");
            // Host.Slide returns null when the slider took the value; the exit menu's slider
            // writes it both to the mixer's "volume" parameter and to PlayerPrefs.
            Assert.Null(Host.Slide("ExitVolumeSlider", -30f));
            AudioMixer mixer = Object.FindObjectOfType<Soundmanager>().audiomixer;
            Assert.True(mixer.GetFloat("volume", out float volume));
            Assert.Equal(-30f, volume);
            Assert.Equal(-30f, PlayerPrefs.GetFloat("volume"));
            Click("CloseButton");
            Assert.Null(GameObject.Find("ExitMenu(Clone)"));
            // Reopening the exit menu shows the slider at the stored -30 instead of its default.
            Click("ExitButton");
            Assert.Equal(-30f, GameObject.Find("ExitVolumeSlider").GetComponent<Slider>().value);
            Click("QuitGameButton");
            Assert.True(Host.QuitRequested);
        }

        /// <summary>
        /// deltaPosition is this frame's move, so the finger stood at x - dx the frame before:
        /// Finger(100, 50) came from 50 and Finger(300, -50) from 350.
        /// </summary>
        static Touch Finger(float x, float dx)
        {
            return new Touch { position = new Vector2(x, 0f), deltaPosition = new Vector2(dx, 0f) };
        }

        [Fact]
        public void PinchingScalesTheMapWithinItsLimits()
        {
            Play();
            Canvas map = GameObject.Find("CanvasGame").GetComponent<Canvas>();
            // The fingers close in from 300 apart to 200 apart, and one frame of that is expected
            // to bring the scale to 0.9.
            Host.SetTouches(Finger(100f, 50f), Finger(300f, -50f));
            Host.Wait(Host.FrameTime);
            Assert.Equal(0.9f, map.scaleFactor, 4);
            // Held for a second, the pinch stops at the lower limit of 0.4; spreading the fingers
            // stops at the upper limit of 2.
            Host.Wait(1f);
            Assert.Equal(0.4f, map.scaleFactor);
            Host.SetTouches(Finger(100f, -50f), Finger(300f, 50f));
            Host.Wait(1f);
            Assert.Equal(2f, map.scaleFactor);
            // With one finger there is no pinch, so the scale stays at 2.
            Host.SetTouches(Finger(100f, 50f));
            Host.Wait(1f);
            Assert.Equal(2f, map.scaleFactor);
        }

        [Fact]
        public void ThePoolGivesTheLastReturnedAndDestroysForeignObjects()
        {
            SimpleObjectPool pool = new GameObject("Pool").AddComponent<SimpleObjectPool>();
            pool.prefab = Build.Prefab("Pooled");
            GameObject a = pool.GetObject(), b = pool.GetObject();
            Assert.NotSame(a, b);
            // Returned objects are handed out last in, first out, so b, returned after a, comes
            // back first; a returned object is inactive and parented to the pool, while a
            // handed-out one is active with no parent.
            pool.ReturnObject(a);
            pool.ReturnObject(b);
            Assert.False(b.activeSelf);
            Assert.Same(pool.transform, b.transform.parent);
            Assert.Same(b, pool.GetObject());
            Assert.Same(a, pool.GetObject());
            Assert.True(a.activeSelf);
            Assert.Null(a.transform.parent);

            GameObject foreign = new GameObject("Foreign");
            // An object the pool did not make is destroyed rather than stored; Destroy takes
            // effect at the end of the frame, hence the one-frame wait, and == null uses Unity's
            // check for a destroyed object.
            pool.ReturnObject(foreign);
            Host.Wait(Host.FrameTime);
            Assert.True(foreign == null);
            // The foreign object never went into the store, so with the store empty the next
            // GetObject makes a new object instead of handing back a.
            Assert.NotSame(a, pool.GetObject());
        }

        [Fact]
        public void EachSoundPlaysItsClipOnTheSharedSource()
        {
            Play();
            AudioSource source = Object.FindObjectOfType<Soundmanager>().GetComponent<AudioSource>();
            // Closing the energy menu plays MenuKapa, and opening the under-construction menu
            // plays MenuAc, both on the Soundmanager's AudioSource.
            Click("EnergyPlusButton");
            Click("EnergyMenuCloseButton");
            Assert.Equal("MenuKapa", source.lastPlayed.name);
            Click("UnderConstructionButton");
            Assert.Equal("MenuAc", source.lastPlayed.name);
            // Each name is loaded with Resources.Load, so the clip played must be the very object
            // loaded from the resource of that name.
            foreach (string clip in new[] { "MenuKapa", "MenuAc", "Korna", "WheelPrice", "WheelTurning", "Attention", "CarkSesi", "MateryalBonus", "GeriDonusum", "CashOut", "Reception", "Yok", "Upgraded" })
            {
                Soundmanager.Playsound(clip);
                Assert.Same(Resources.Load<AudioClip>(clip), source.lastPlayed);
            }
            // An unknown name plays nothing, so Upgraded, the last clip, is still lastPlayed.
            Soundmanager.Playsound("NoSuchSound");
            Assert.Equal("Upgraded", source.lastPlayed.name);
        }
    }
}
