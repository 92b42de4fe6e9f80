// Traffic and the car wash: cars spawn by level and drive to the wash or away, a wash car is
// served from the entrance to the platform, and the owned car wash shows its menu.
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests the traffic spawner and the car wash with live traffic. The static properties look up
    /// the manager, the entrance and the wash anew on each use, because the scene is rebuilt by
    /// Play and again after Quit and Start. CarAtEntrance waits up to 60 s for a wash car to stop
    /// at the entrance, and SendToWash accepts that car. The tests then follow cars from the
    /// entrance to the platform or the waiting slots and check the money, energy, experience and
    /// counts that each step changes, for a wash that is not owned, owned or rented.
    /// </summary>
    public class TrafficTests : GameTest
    {
        static Carmanager Manager => Object.FindObjectOfType<Carmanager>();
        static Menuilegonder Entrance => GameObject.Find("WashEntrance").GetComponent<Menuilegonder>();
        static Bina Wash => GameObject.Find("CarWash").GetComponent<Bina>();
        static yikamawaitslot Slot(int i) => Wash.Slotlar[i].GetComponent<yikamawaitslot>();
        /// <summary>
        /// Every object with a hareket, so it can be compared with the manager's own list.
        /// </summary>
        static GameObject[] CarsOnRoad => Host.Objects.Where(go => go.GetComponent<hareket>() != null).ToArray();

        // Waits for a wash car to stop at the entrance and returns it.
        static GameObject CarAtEntrance()
        {
            for (int i = 0; i < 60 && Entrance.Arac == null; i++)
            {
                Host.Wait(1f);
            }
            Assert.NotNull(Entrance.Arac);
            return Entrance.Arac;
        }

        static GameObject SendToWash()
        {
            GameObject car = CarAtEntrance();
            Click("WashEntrance");
            Click("WashYesButton");
            Host.Wait(0.2f);
            return car;
        }

        [Fact]
        public void WashCarsStopAtTheEntranceAndLeaveByTheExit()
        {
            Play("road@example.com");
            GameObject first = CarAtEntrance();
            // The entrance's wait slot and its Menuilegonder point to the same car.
            Assert.Same(first, GameObject.Find("WashEntrance").GetComponent<yikamaonuwaitslot>().Araba);
            Assert.True(first.GetComponent<hareket>().Sabit);
            // The platform button is disabled while no car is being washed.
            Assert.Equal("WashPlatform's Button is disabled", Host.Click("WashPlatform"));
            Host.Wait(60f);

            // Level 0 opens wash cars only; the first one waited its 30 s and left by the exit.
            Assert.True(first == null);
            Assert.DoesNotContain(first, Manager.Yoldakiaraclar);
            GameObject[] onRoad = CarsOnRoad;
            // Every moving car is in Yoldakiaraclar, and at level 0 each one is a wash car.
            Assert.Equal(onRoad.Length, Manager.Yoldakiaraclar.Count);
            Assert.All(onRoad, c => Assert.Contains(c, Manager.Yoldakiaraclar));
            Assert.All(onRoad, c => Assert.Equal("WashCar(Clone)", c.name));
            NoExceptions();
        }

        [Fact]
        public void TheLevelOpensCarTypesUpToTheHotelGuestAndTheRoadHolds21()
        {
            Play("level@example.com", 0f, 5);
            for (int i = 0; i < 25; i++)
            {
                // Calling the spawner directly 25 times shows that the road stops at 21 cars.
                Manager.Aracyolla();
            }
            Assert.Equal(21, Manager.Yoldakiaraclar.Count);
            string[] names = Manager.Yoldakiaraclar.Select(c => c.name).Distinct().OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "FuelCar(Clone)", "GuestCar(Clone)", "WashCar(Clone)" }, names);
            NoExceptions();
        }

        [Fact]
        public void AWashCarIsWashedOnThePlatformAndPaysItsTip()
        {
            Play("wash@example.com");
            GameObject car = CarAtEntrance();
            Click("WashEntrance");
            Assert.NotNull(GameObject.Find("WashMenu"));
            Click("WashYesButton");
            Assert.Null(GameObject.Find("WashMenu"));
            // Accepting a car costs 5 of the 100 energy. A wash that isn't owned pays nothing on
            // accept, and the car is parented to the platform.
            Assert.Equal(95, Scoremanager.Energy);
            Assert.Equal(0f, Scoremanager.Money);
            Assert.Same(GameObject.Find("WashPlatform").transform, car.transform.parent);
            Assert.False(Entrance.timerstarted);

            Host.Wait(10f);
            float percent = GameObject.Find("WashProgressSlider").GetComponent<Slider>().value;
            Assert.InRange(percent, 45f, 55f);
            Assert.NotNull(GameObject.Find("WashAttention"));
            int tip = car.GetComponent<hareket>().Bahsis;
            Click("WashPlatform");
            Assert.Equal(tip, Scoremanager.Money);
            Assert.Equal(1, Scoremanager.Experience);
            // The washed count only moves for an owned or rented wash, as the later tests show.
            Assert.Equal(0, Wash.GetComponent<Carwash>().yikananaracsayisi);
            Assert.False(Wash.Workinprogress);
            Assert.Equal(100f, GameObject.Find("WashProgressSlider").GetComponent<Slider>().value);
            Host.Wait(5f);
            Assert.True(car == null);
            NoExceptions();
        }

        [Fact]
        public void AnOwnedWashPaysAndFillsTheWaitingSlotsThenTheNextCarMovesUp()
        {
            Play("owned@example.com", 2000f);
            Click("CarWashButton");
            Click("BuyBuildingButton");
            Assert.True(Wash.Owned);
            // With only 3 energy the entrance opens the energy menu and no wash menu.
            Scoremanager.Energy = 3; // a player who has spent the energy
            GameObject onWash = CarAtEntrance();
            Click("WashEntrance");
            Assert.NotNull(GameObject.Find("EnergyMenu"));
            Assert.Null(GameObject.Find("WashMenu"));

            Scoremanager.Energy = 100;
            SendToWash();
            GameObject inSlot1 = SendToWash();
            GameObject inSlot2 = SendToWash();
            Assert.Equal(Wash.Slotlar[1].transform.position, inSlot1.transform.position);
            Assert.Equal(Wash.Slotlar[2].transform.position, inSlot2.transform.position);
            // The 2000$ purchase leaves 1000. An owned wash pays 14 per accepted car into both
            // money and daily income, and three cars cost 15 energy.
            Assert.Equal(1000f + 3 * 14, Scoremanager.Money);
            Assert.Equal(3 * 14, Scoremanager.carwashdailyincome);
            Assert.Equal(85, Scoremanager.Energy);

            // No place left: "full", and the car keeps its place and its running timer.
            GameObject waiting = CarAtEntrance();
            Click("WashEntrance");
            Click("WashYesButton");
            // With the platform and both waiting slots taken, the car stays at the entrance with
            // its timer running and no energy is spent.
            Assert.Equal("No free place", TextOf("CanvasMenus/Notenough(Clone)/NotenoughLabel"));
            Assert.Same(waiting, Entrance.Arac);
            Assert.True(Entrance.timerstarted);
            Assert.Equal(85, Scoremanager.Energy);

            int tip = onWash.GetComponent<hareket>().Bahsis;
            float money = Scoremanager.Money;
            Click("WashPlatform");
            Assert.Equal(money + tip, Scoremanager.Money);
            Assert.Equal(1, Scoremanager.Experience);
            Assert.Equal(1, Wash.GetComponent<Carwash>().yikananaracsayisi);
            // Collecting moves the car from slot 1 onto the platform slot and starts the next
            // wash. The slot 2 car moves up to slot 1.
            Assert.Same(Wash.Slotlar[0].transform, inSlot1.transform.parent);
            Assert.True(Wash.Workinprogress);
            Assert.Same(inSlot2, Slot(1).Araba);
            Assert.Equal(Wash.Slotlar[1].transform.position, inSlot2.transform.position);
            Assert.False(Slot(2).Arabavar);
            Host.Wait(1f);
            // Slot 1 reports a car only after the moved car has settled.
            Assert.True(Slot(1).Arabavar);
            NoExceptions();
        }

        [Fact]
        public void ARentedWashPays7AndCountsItsCars()
        {
            Play("rented@example.com", 2000f);
            Click("CarWashButton");
            Click("RentBuildingButton");
            SendToWash();
            // The 200 rent leaves 1800. A rented wash pays 7 per car and adds nothing to the daily
            // income.
            Assert.Equal(1800f + 7, Scoremanager.Money);
            Assert.Equal(0f, Scoremanager.carwashdailyincome);
            Click("WashPlatform");
            Assert.Equal(1, Wash.GetComponent<Carwash>().yikananaracsayisi);
            NoExceptions();
        }

        [Fact]
        public void NoOrTheTimeoutSendsTheCarAwayAndTheQueueMovesUp()
        {
            Play("queue@example.com");
            yikamaonuwaitslot middle = GameObject.Find("WashQueueMiddle").GetComponent<yikamaonuwaitslot>();
            // Waits until a second car is queued behind the entrance.
            for (int i = 0; i < 60 && !middle.Arabavar; i++)
            {
                Host.Wait(1f);
            }
            GameObject front = Entrance.Arac;
            GameObject next = middle.Araba;
            Click("WashEntrance");
            Click("WashNoButton");
            Assert.Null(GameObject.Find("WashMenu"));
            // Refusing sets the car's type to 100, sends it to the exit and resets the entrance
            // timer to 30.
            Assert.Equal(100, front.GetComponent<hareket>().Aractype);
            Assert.True(front.GetComponent<hareket>().cikisagit);
            Assert.Equal(30f, Entrance.Timer);
            Host.Wait(1f);
            // Within a second the queued car moves up to the entrance.
            Assert.Same(next, Entrance.Arac);
            Assert.NotSame(next, middle.Araba);

            // Left unanswered past 30 s, the next car is sent away too.
            Host.Wait(30.5f);
            Assert.NotSame(next, Entrance.Arac);
            Assert.True(next == null || next.GetComponent<hareket>().cikisagit);
            Assert.True(front == null);
            NoExceptions();
        }

        [Fact]
        public void TheBoughtCarWashMenuShowsEarnedAndProfit()
        {
            Play("menu@example.com", 2000f);
            Click("CarWashButton");
            Click("BuyBuildingButton");
            for (int i = 0; i < 2; i++)
            {
                SendToWash();
                Click("WashPlatform");
            }

            // The bought wash's menu is set up at the next start.
            Host.Quit();
            Start();
            SignInAndPlay("menu@example.com");
            Click("CarWashButton");
            Assert.Equal("2", TextOf("CarsWashedText"));
            Assert.Equal("14", TextOf("WashPriceText"));
            Assert.Equal("28", TextOf("WashEarnedText"));
            Assert.Equal("20", TextOf("WashDailyCostText"));
            Assert.Equal("8", TextOf("WashDailyProfitText"));
            // A second click on the button while the menu is open, then close. No menu copy may
            // remain.
            Click("CarWashButton");
            Click("CarwashMenuCloseButton");
            Host.Wait(0.2f);
            Assert.Null(GameObject.Find("CarwashMenu(Clone)"));
            NoExceptions();
        }
    }
}
