// Save and load (the save file and the cloud save) and time away.
using System;
using System.IO;
using Example;
using Firebase.Auth;
using Firebase.Database;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SaveTests : GameTest
    {
        /// <summary>
        /// The reference day for the time server's clock; starts are set at hours or seconds into
        /// it.
        /// </summary>
        static readonly DateTime Day = new DateTime(2025, 6, 10);

        static DatabaseReference Cloud(string userId)
        {
            return FirebaseDatabase.DefaultInstance.RootReference.Child("users").Child(userId);
        }

        static string UserId()
        {
            return FirebaseAuth.DefaultInstance.CurrentUser.UserId;
        }

        // The time server's clock stands at the given moment for the next start.
        void StartAt(DateTime now)
        {
            // server is static and shared, so the tests that change its clock put DateTime.Now
            // back in a finally block.
            server.Clock = () => now;
            Start();
        }

        // The next start comes the given seconds after the last exit, on the same day.
        void StartAfter(int seconds)
        {
            // The stored exit time is read as seconds into Day: an exit stored as 43200 and
            // StartAfter(120) start the clock at 43320.
            StartAt(Day.AddSeconds(PlayerPrefs.GetInt("oyundancikiszamani") + seconds));
        }

        [Fact]
        public void QuittingSavesTheGameAndTheCloudAndTheNextStartLoadsThem()
        {
            SignUp("save@example.com");
            string id = UserId();
            // Values written straight to the database before the next start are what sign-in
            // loads, so 500 shows as "500.00$".
            Cloud(id).Child("Money").SetValueAsync(500f);
            Cloud(id).Child("diamonds").SetValueAsync(3);
            Cloud(id).Child("level").SetValueAsync(0);
            Start();
            SignInAndPlay("save@example.com");
            Assert.Equal("500.00$", TextOf("MoneyText"));

            Click("TutorialNextButton");
            Click("CarWashButton");
            // Renting the car wash costs 200, taking money from 500 to 300.
            Click("RentBuildingButton");
            Assert.Equal("300.00$", TextOf("MoneyText"));
            // CloudSaveButton writes the money at once; CloudLoadButton then reads the 8 written
            // behind the game's back into Diamondfromfirebase.
            Click("CloudSaveButton");
            Assert.Equal(300f, Cloud(id).Child("Money").GetValueAsync().Result.Value);
            Cloud(id).Child("diamonds").SetValueAsync(8);
            Click("CloudLoadButton");
            Host.Wait(0.2f);
            Assert.Equal(8, onlyONE.instance.Diamondfromfirebase);

            Click("ExitButton");
            // Quitting writes the save file, named by the email followed by save.dat, and puts the
            // cloud diamonds back to the game's 3, not the 8 loaded before.
            Click("QuitGameButton");
            Assert.True(Host.QuitRequested);
            Assert.True(File.Exists(Path.Combine(DataPath, "save@example.comsave.dat")));
            Assert.Equal(3, Cloud(id).Child("diamonds").GetValueAsync().Result.Value);

            // The next run shows the money, the diamonds, the tutorial step and the rented car
            // wash from that save.
            Start();
            SignInAndPlay("save@example.com");
            Assert.Equal("300.00$", TextOf("MoneyText"));
            Assert.Equal("3", TextOf("DiamondsText"));
            Assert.Equal("Repair your home first.", TextOf("TutorialText"));
            Assert.True(GameScene.CarWash.GetComponent<Bina>().Rented);
            NoExceptions();
        }

        [Fact]
        public void LoadRestoresTheSavedStateAndMovesItsTimersOn()
        {
            try
            {
                StartAt(Day.AddHours(12));
                SignUp("trip@example.com");
                Cloud(UserId()).Child("Money").SetValueAsync(20000f);
                Cloud(UserId()).Child("diamonds").SetValueAsync(0);
                Cloud(UserId()).Child("level").SetValueAsync(2);
                StartAt(Day.AddHours(12));
                SignInAndPlay("trip@example.com");

                // Index 0 adds to iron and index 4 to bricks; from 1 each, iron ends at 5 and
                // bricks at 3.
                GameScene.Sm.MalzemeEkle(0, 4);
                GameScene.Sm.MalzemeEkle(4, 2);
                Ordertimer order = UnityEngine.Object.FindObjectOfType<Ordertimer>();
                // Starts the order timer; its Kalansure is noted before quitting so it can be
                // compared after the time away.
                order.Ordered();
                RecycleMenu recycle = UnityEngine.Object.FindObjectOfType<RecycleMenu>();
                recycle.currentgarbage = 30;
                recycle.collectedgarbage = 20;
                recycle.moneyearned = 1.25f;
                recycle.kalanzaman = 500f;
                Click("TutorialNextButton");

                // A bought gas station with 500 litres sold and two more pump slots.
                BenzinIstasyonu station = GameScene.GasStation.GetComponent<BenzinIstasyonu>();
                Click("GasStationButton");
                Click("BuyBuildingButton");
                station.TankFuelcikar(500);
                Click("GasStationButton");
                Click("AddPumpSlotsButton");
                HotelSlot room = GameScene.HotelBuilding.GetComponent<istasyonslots>().Slots[0].GetComponent<HotelSlot>();
                BenzinSlot pump = GameScene.GasStation.GetComponent<istasyonslots>().Slots[2].GetComponent<BenzinSlot>();
                pump.currentlt = 12.5f;

                // A guest parked in room 0.
                GameScene.Gm.Mycarmanager.Savedaraclar(2, 500f, -550f, 15f, 6, 1, 900, 0, false, false, false, Color.red, true, 1);
                Host.Wait(1f);
                Assert.True(room.Aracvar);
                int orderLeft = order.Kalansure;
                float recycleLeft = recycle.kalanzaman, stayed = room.currenttime;
                Host.Quit();

                // Two minutes away; each run also spends about 3.5 seconds in Start, sign-in and
                // loading (1 + 0.5 + 2), hence the 4-second slack in the ranges below.
                StartAfter(120);
                SignInAndPlay("trip@example.com");
                order = UnityEngine.Object.FindObjectOfType<Ordertimer>();
                recycle = UnityEngine.Object.FindObjectOfType<RecycleMenu>();
                room = GameScene.HotelBuilding.GetComponent<istasyonslots>().Slots[0].GetComponent<HotelSlot>();
                station = GameScene.GasStation.GetComponent<BenzinIstasyonu>();
                Assert.Equal(new[] { 5, 1, 1, 1, 3 }, new[] { Scoremanager.iron, Scoremanager.glass, Scoremanager.wood, Scoremanager.concrete, Scoremanager.bricks });
                Assert.True(order.siparisverildi);
                // The order and recycle timers lose the time away, while the room's stay time
                // gains it.
                Assert.InRange(order.Kalansure, orderLeft - 124, orderLeft - 120);
                Assert.Equal("Repair your home first.", TextOf("TutorialText"));
                // The recycle counts and earnings come back unchanged.
                Assert.Equal((30, 20, 1.25f), (recycle.currentgarbage, recycle.collectedgarbage, recycle.moneyearned));
                Assert.InRange(recycle.kalanzaman, recycleLeft - 124f, recycleLeft - 120f);
                Assert.True(GameScene.GasStation.GetComponent<Bina>().Owned);
                Assert.Equal((1500, 5000, 4), (station.Tankcurrent, station.Tankcapacity, station.Aktifslotsayisi));
                Assert.True(GameObject.Find("PumpSlot3") != null);
                Assert.Equal(12.5f, GameScene.GasStation.GetComponent<istasyonslots>().Slots[2].GetComponent<BenzinSlot>().currentlt);
                // CurrentOda of 1 shows the guest's room is counted after the load.
                Assert.Equal(1, GameScene.HotelBuilding.GetComponent<Hotel>().CurrentOda);
                Assert.True(room.Aracvar);
                Assert.InRange(room.currenttime, stayed + 120f, stayed + 124f);
                hareket guest = room.SlottakiArac.GetComponent<hareket>();
                Assert.Equal((2, 900, 6, true), (guest.Aractype, guest.Kalacagisure, guest.Bahsis, guest.Sabit));
                Assert.Equal(new Vector3(500f, -550f), guest.transform.localPosition);

                // Every car leaves the road before the next save, so the guest doesn't come back.
                foreach (GameObject car in GameScene.Gm.Mycarmanager.Yoldakiaraclar.ToArray())
                {
                    // The loop runs over a copy made by ToArray, since removing from the list
                    // while enumerating it would throw.
                    GameScene.Gm.Mycarmanager.Yoldakiaraclar.Remove(car);
                    UnityEngine.Object.Destroy(car);
                }
                // After quitting with no cars on the road, the next load puts no car back at the
                // guest's spot.
                Host.Quit();
                StartAfter(1);
                SignInAndPlay("trip@example.com");
                Assert.DoesNotContain(GameScene.Gm.Mycarmanager.Yoldakiaraclar, car => car.transform.localPosition.Equals(new Vector3(500f, -550f)));
                NoExceptions();
            }
            finally
            {
                // Puts the shared clock back to the real time so later tests don't run at the
                // fixed day.
                server.Clock = () => DateTime.Now;
            }
        }

        [Fact]
        public void ADamagedOrForeignSaveStopsLoadingAndNoSaveStartsFresh()
        {
            Play("broken@example.com");
            GameScene.Sm.MalzemeEkle(0, 8);
            Host.Quit();
            string file = Path.Combine(DataPath, "broken@example.comsave.dat");
            byte[] data = File.ReadAllBytes(file);
            // Flips one bit of byte 40, which breaks decryption of the saved data.
            data[40] ^= 1;
            File.WriteAllBytes(file, data);
            string json = JsonUtility.ToJson(new Gamemanager.GameData { iron = 9 });
            // The second file is a valid encryption of other data under another key; both files
            // must fail in Rijndael.Decrypt with a CryptographicException.
            foreach (byte[] saved in new[] { data, new Rijndael().Encrypt(json, "another key") })
            {
                File.WriteAllBytes(file, saved);
                Start();
                SignInAndPlay("broken@example.com");
                string[] log = Host.TakeLog().ToArray();
                Assert.Contains(log, l => l.Contains("CryptographicException") && l.Contains("Rijndael.Decrypt"));
                // The load stops, so iron stays at 1, as on a fresh start, instead of the saved 9
                // (1 + 8) or the 9 in the other key's data.
                Assert.Equal(1, Scoremanager.iron);
            }

            // With no save file the game starts fresh, with iron at 1 and the tutorial's first
            // text, and nothing is logged as an exception.
            File.Delete(file);
            Start();
            SignInAndPlay("broken@example.com");
            Assert.Equal(1, Scoremanager.iron);
            Assert.Equal("Welcome! Let's run your city.", TextOf("TutorialText"));
            NoExceptions();
        }

        [Fact]
        public void TheCloudGetsMoneyDiamondsAndLevelOnlyOnQuittingTheGameScene()
        {
            SignUp("quit@example.com");
            string id = UserId();
            // Quitting from the login scene writes nothing, so the user's node has no children.
            Host.Quit();
            Assert.Equal(0, Cloud(id).GetValueAsync().Result.ChildrenCount);

            Start();
            SignInAndPlay("quit@example.com");
            GameScene.Sm.MoneyAddUpdate(42.5f);
            GameScene.Sm.DiamondsEkle(4);
            // Quitting the game scene writes all three values, the level as 0 because it was never
            // raised.
            Host.Quit();
            Assert.Equal(42.5f, Cloud(id).Child("Money").GetValueAsync().Result.Value);
            Assert.Equal(4, Cloud(id).Child("diamonds").GetValueAsync().Result.Value);
            Assert.Equal(0, Cloud(id).Child("level").GetValueAsync().Result.Value);
        }

        [Fact]
        public void TimeAwayOnTheSameDayOrAnEarlierDayRefillsEnergyUpToTheLevelsMaximum()
        {
            try
            {
                StartAt(Day.AddHours(12));
                SignUp("away@example.com");
                Cloud(UserId()).Child("Money").SetValueAsync(0f);
                Cloud(UserId()).Child("diamonds").SetValueAsync(0);
                Cloud(UserId()).Child("level").SetValueAsync(1);
                StartAt(Day.AddHours(12));
                SignInAndPlay("away@example.com");
                // EnergybarUpdate(80) leaves Energy at 40 at level 1.
                GameScene.Sm.EnergybarUpdate(80);
                Assert.Equal(40, Scoremanager.Energy);
                Host.Quit();
                // The exit day is stored as a yyyyMMdd number.
                Assert.Equal(20250610, PlayerPrefs.GetInt("cikisgunu"));

                StartAfter(600);
                // 600 seconds away read as 10 minutes, and energy rises from 40 to 50 of the
                // level's 120.
                SignInAndPlay("away@example.com");
                Assert.Equal(600, TimeManager.sharedInstance.Oyundisigecenzaman());
                Assert.Equal("10", TextOf("OfflineMinutesText"));
                Assert.Equal("50 / 120", TextOf("EnergyText"));
                Host.Quit();

                // Ten days later at 01:00 counts as one day: 3600 + 86400 - the exit's seconds.
                int exit = PlayerPrefs.GetInt("oyundancikiszamani");
                // For example, an exit stored as 43300 gives 3600 + 86400 - 43300 = 46700 seconds,
                // which integer division shows as 778 minutes; that is enough for energy to reach
                // its maximum of 120.
                StartAt(Day.AddDays(10).AddHours(1));
                SignInAndPlay("away@example.com");
                Assert.Equal(3600 + 86400 - exit, TimeManager.sharedInstance.Oyundisigecenzaman());
                Assert.Equal("" + (3600 + 86400 - exit) / 60, TextOf("OfflineMinutesText"));
                Assert.Equal("120 / 120", TextOf("EnergyText"));
                NoExceptions();
            }
            finally
            {
                server.Clock = () => DateTime.Now;
            }
        }
    }
}
