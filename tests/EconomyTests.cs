// Recycling, level and economy, energy.
using System;
using Example;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class EconomyTests : GameTest
    {
        /// <summary>
        /// True only when the object exists and its Button is both enabled and interactable; a
        /// missing object counts as not enabled instead of throwing.
        /// </summary>
        static bool Enabled(string name)
        {
            GameObject go = GameObject.Find(name);
            return go != null && go.GetComponent<Button>().enabled && go.GetComponent<Button>().interactable;
        }

        // Waits up to the given seconds, a frame at a time, until the condition holds.
        static void WaitUntil(Func<bool> condition, float seconds)
        {
            // The condition is checked before each step, so one that already holds costs no frame.
            // The assert checks it once more, so a timeout fails the test instead of returning
            // quietly.
            for (float t = 0f; t < seconds && !condition(); t += Host.FrameTime)
            {
                Host.Step(Host.FrameTime);
            }
            Assert.True(condition());
        }

        [Fact]
        public void TheTruckFillsTheBinAndRecycledGarbagePaysOut()
        {
            Play("recycle@example.com");
            RecycleMenu bin = UnityEngine.Object.FindObjectOfType<RecycleMenu>();
            Click("RecycleBinButton");
            // Before the truck comes the bin is empty: recycling is refused and the picture is the
            // one used below 20.
            Assert.Equal("RecycleButton is not interactable", Host.Click("RecycleButton"));
            Assert.Equal("GarbageBin3", bin.coplukresmi.sprite.name);

            // The countdown of 60 s brings the truck; it stops at the bin and fills it two a second.
            Host.Wait(57f);
            // At 57 s of the 60 s countdown no truck is on the map yet; the 20 s wait covers its
            // arrival and the start of filling.
            Assert.Null(bin.Haritadakikamyon);
            WaitUntil(() => bin.bosaltbasla, 20f);
            kamyonmovement truck = bin.Haritadakikamyon.GetComponent<kamyonmovement>();
            Assert.False(truck.Moving);
            Assert.Equal("00:00:00", TextOf("RecycleTimeText"));
            Host.Wait(10f);
            // 10 s at two a second is 20; 19 is allowed because filling can begin partway through
            // a frame.
            Assert.InRange(bin.currentgarbage, 19, 20);
            // The other 80 take 40 s at two a second, and 41 s leaves a frame of slack. When full,
            // the truck drives off.
            WaitUntil(() => bin.currentgarbage == 100, 41f);
            Assert.True(truck.Moving);
            Assert.False(bin.Haritadakamyonvar);
            Assert.Equal("GarbageBin0", bin.coplukresmi.sprite.name);

            // Each click moves one to collected and earns 0.02 to 0.1; collect needs all 100.
            for (int i = 1; i <= 100; i++)
            {
                float earned = bin.moneyearned;
                Click("RecycleButton");
                Assert.InRange(bin.moneyearned - earned, 0.02f, 0.1f);
                Assert.Equal((100 - i, i), (bin.currentgarbage, bin.collectedgarbage));
                // Picture thresholds: 80 or more is GarbageBin0, 50 to 79 GarbageBin1, 20 to 49
                // GarbageBin2, below 20 GarbageBin3. For example, after click 31, 69 are left and
                // the picture is GarbageBin1.
                string picture = bin.currentgarbage >= 80 ? "GarbageBin0" : bin.currentgarbage >= 50 ? "GarbageBin1" : bin.currentgarbage >= 20 ? "GarbageBin2" : "GarbageBin3";
                Assert.Equal(picture, bin.coplukresmi.sprite.name);
                // At 99 collected, collecting is still refused; it opens only at 100.
                if (i == 99) Assert.Equal("CollectMoneyButton is not interactable", Host.Click("CollectMoneyButton"));
            }
            Assert.Equal("RecycleButton is not interactable", Host.Click("RecycleButton"));
            float total = bin.moneyearned;
            Click("CollectMoneyButton");
            // Money shows two decimals and a dollar sign, so 3.456 shows as "3.46$".
            Assert.Equal(total.ToString("0.00") + "$", TextOf("MoneyText"));
            Assert.Equal((0, 0f), (bin.collectedgarbage, bin.moneyearned));
            Host.Wait(1f);
            // The next countdown runs from ten minutes, so one second later it reads 00:09:59.
            Assert.Equal("00:09:59", TextOf("RecycleTimeText"));
            NoExceptions();
        }

        [Fact]
        public void TenWashesRaiseTheLevelWithItsPopupAndUnlockTheGasStation()
        {
            Play("level@example.com");
            Assert.False(GameScene.GasStation.GetComponent<istasyonslots>().Slots[0].activeSelf);
            for (int wash = 1; wash <= 10; wash++)
            {
                WaitUntil(() => Enabled("WashEntrance"), 60f);
                Click("WashEntrance");
                Click("WashYesButton");
                Host.Wait(0.2f);
                Click("WashPlatform");
                // The slider counts washes 1 to 9 and drops back to 0 on the tenth, when the
                // level-0 limit of 10 is reached.
                Assert.Equal(wash < 10 ? wash : 0, (int)GameObject.Find("ExperienceSlider").GetComponent<Slider>().value);
            }
            Assert.Equal("1", TextOf("LevelText"));
            Assert.Equal("Gas station unlocked", TextOf("UnlockedText"));
            // The level-up refills energy to the new maximum of 100 + 20 × 1 = 120.
            Assert.Equal("120 / 120", TextOf("EnergyText"));
            Slider energy = GameObject.Find("EnergySlider").GetComponent<Slider>();
            Assert.Equal((120f, 120f), (energy.maxValue, energy.value));
            Assert.True(GameScene.GasStation.GetComponent<istasyonslots>().Slots[0].activeSelf);
            Host.Wait(2.1f);
            Assert.Null(GameObject.Find("LevelPopup(Clone)"));
            NoExceptions();
        }

        [Fact]
        public void EachLevelHasItsLimitEnergyMaximumPopupAndUnlocks()
        {
            Play("levels@example.com");
            Scoremanager sm = GameScene.Sm;
            Slider experience = GameObject.Find("ExperienceSlider").GetComponent<Slider>();
            // limits[k] is the experience needed to leave level k and becomes the slider maximum
            // at level k. At level 3 the maximum is 40.
            int[] limits = { 10, 15, 25, 40, 50, 65, 85, 110, 140, 170, 200 };
            string[] popups = { null, "Gas station unlocked", "Hotel unlocked", "Train station unlocked" };
            Assert.Equal((10f, 100), (experience.maxValue, sm.energymax));
            for (int level = 1; level <= 10; level++)
            {
                // One point short of the limit must leave the level unchanged; the single point
                // after it crosses the limit. The 50 spent beforehand makes the refill to maximum
                // visible.
                sm.ExperienceUpdate(limits[level - 1] - 1);
                Assert.Equal(level - 1, Scoremanager.PlayerLevel);
                sm.EnergybarUpdate(50);
                sm.ExperienceUpdate(1);
                Assert.Equal(level, Scoremanager.PlayerLevel);
                // Experience restarts at 0 instead of carrying over, and maximum energy is 100 +
                // 20 × level, which is 300 at level 10.
                Assert.Equal((0, (float)limits[level], 100 + 20 * level), (Scoremanager.Experience, experience.maxValue, sm.energymax));
                Assert.Equal(sm.energymax, Scoremanager.Energy);
                // Levels 1 to 3 show their unlock and later levels show "Level up"; popups[0] is
                // never read.
                Assert.Equal(level < 4 ? popups[level] : "Level up", TextOf("UnlockedText"));
                Assert.Equal(level >= 1, GameScene.GasStation.GetComponent<istasyonslots>().Slots[1].activeSelf);
                Assert.Equal(level >= 2, GameScene.HotelBuilding.GetComponent<istasyonslots>().Slots[5].activeSelf);
                Assert.Equal(level >= 3, GameObject.Find("TrainStationButton") != null);
                // This lets the two-second popup go away before the next level.
                Host.Wait(2.1f);
            }
            NoExceptions();
        }

        [Fact]
        public void DiamondsTurnIntoEnergyFromTheEnergyMenu()
        {
            Play("energy@example.com");
            Click("EnergyPlusButton");
            Click("EnergyMenuDiamondButton");
            Click("DiamondToEnergy10Button");
            Click("DiamondToEnergyYesButton");
            // With no diamonds the exchange shows NotEnoughDiamond for about a second.
            Assert.NotNull(GameObject.Find("NotEnoughDiamond"));
            Host.Wait(1.1f);
            Assert.Null(GameObject.Find("NotEnoughDiamond"));

            // A wash costs 5 energy (100 to 95). 10 diamonds give 65, but energy stops at 100, so
            // 12 - 10 leaves 2 diamonds.
            GameScene.Sm.DiamondsEkle(12);
            WaitUntil(() => Enabled("WashEntrance"), 30f);
            Click("WashEntrance");
            Click("WashYesButton");
            Assert.Equal("95 / 100", TextOf("EnergyText"));
            Click("EnergyPlusButton");
            Click("EnergyMenuDiamondButton");
            Click("DiamondToEnergy10Button");
            Click("DiamondToEnergyYesButton");
            Assert.Equal("100 / 100", TextOf("EnergyText"));
            Assert.Equal("2", TextOf("DiamondsText"));
            Assert.Null(GameObject.Find("DiamondToEnergySure"));
            NoExceptions();
        }

        [Fact]
        public void EnergyIsSpentRestoredBoughtAndRefilledAndMidnightPaysTheDailyCosts()
        {
            try
            {
                // The clock starts two minutes before midnight so the midnight payment falls
                // inside the test. The finally block puts the real clock back for the other tests.
                server.Clock = () => new DateTime(2025, 6, 10, 23, 58, 0);
                Start();
                Play("midnight@example.com");
                Scoremanager sm = GameScene.Sm;
                // A positive argument spends energy and a negative one restores it, capped at the
                // maximum: 80 + 50 shows 100.
                sm.EnergybarUpdate(30);
                Assert.Equal(70, Scoremanager.Energy);
                sm.EnergybarUpdate(-10);
                Assert.Equal(80, Scoremanager.Energy);
                sm.EnergybarUpdate(-50);
                Assert.Equal("100 / 100", TextOf("EnergyText"));

                // 10 diamonds give 30 * 10 / 5 + 5 * (10 / 5 - 1) = 65; 5 give 30.
                sm.EnergybarUpdate(90);
                sm.DiamondsEkle(15);
                sm.DiamondtoEnegy(10);
                // 100 - 90 = 10 energy, + 65 = 75, and 15 - 10 leaves 5 diamonds.
                Assert.Equal((75, 5), (Scoremanager.Energy, Scoremanager.Diamonds));
                // 5 diamonds give 30 * 5 / 5 + 5 * (5 / 5 - 1) = 30, so 75 + 30 is capped at 100.
                sm.DiamondtoEnegy(5);
                Assert.Equal((100, 0), (Scoremanager.Energy, Scoremanager.Diamonds));

                // With the timer on, one energy a minute.
                sm.EnergybarUpdate(50);
                UnityEngine.Object.FindObjectOfType<Energytimer>().Starttimer = true;
                // After 59 s nothing has come and after 61 s one point has, so a point lands on
                // each whole minute.
                Host.Wait(59f);
                Assert.Equal(50, Scoremanager.Energy);
                Host.Wait(2f);
                Assert.Equal(51, Scoremanager.Energy);

                // At midnight the owned car wash (20) and the rented gas station (25) are paid, once.
                GameScene.CarWash.GetComponent<Bina>().Owned = true;
                GameScene.GasStation.GetComponent<Bina>().Rented = true;
                sm.MoneyAddUpdate(1000f);
                // With the earlier waits, more than two minutes have passed, so midnight is
                // behind: 1000 - 20 - 25 = 955. The further 5 s shows the costs are not paid
                // twice.
                Host.Wait(60f);
                Assert.Equal("955.00$", TextOf("MoneyText"));
                Host.Wait(5f);
                Assert.Equal("955.00$", TextOf("MoneyText"));
                NoExceptions();
            }
            finally
            {
                server.Clock = () => DateTime.Now;
            }
        }
    }
}
