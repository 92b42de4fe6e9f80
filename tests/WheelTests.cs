// The prize wheel: the daily free spin, the diamond spin, the stop under the pointer and the
// eight prizes.
using System;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Checks the prize wheel through its menu buttons and by reading WheelMenu and the wheel body
    /// directly. WaitForStop polls the Rigidbody2D until it stops, checking on each poll that the
    /// prize can't be taken and the menu can't be closed. Segment and Overlap then confirm that the
    /// numbered segment for the pointer's prize lies under the pointer. The free spin depends on
    /// the day stored under the PlayerPrefs key oduldegunu, and the diamond spin on holding two
    /// diamonds. The prize test calls spinningstoppedcheck directly for each of the eight segments.
    /// </summary>
    public class WheelTests : GameTest
    {
        static WheelMenu Menu
        {
            get { return UnityEngine.Object.FindObjectOfType<WheelMenu>(); }
        }

        static bool Interactable(string name)
        {
            return GameObject.Find(name).GetComponent<Button>().interactable;
        }

        // While the wheel turns the prize can't be taken nor the menu closed.
        static void WaitForStop()
        {
            Rigidbody2D body = GameObject.Find("WheelBody").GetComponent<Rigidbody2D>();
            // This short wait lets the spin start before the velocity is tested.
            Host.Wait(0.1f);
            // The loop allows at most 60 polls of 0.5 seconds, about 30 seconds, before the test
            // fails.
            for (int i = 0; body.angularVelocity != 0f; i++)
            {
                Assert.True(i < 60, "the wheel never stops");
                Assert.False(Interactable("GetRewardButton"));
                // Host.Click returns this message instead of clicking a disabled button, so the
                // exact text proves the close button is off.
                Assert.Equal("WheelCloseButton is not interactable", Host.Click("WheelCloseButton"));
                Host.Wait(0.5f);
            }
        }

        static Transform Segment(int number)
        {
            return GameObject.Find("WheelBody").transform.Find(number.ToString());
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector2 sa = a.GetComponent<Collider2D>().size, sb = b.GetComponent<Collider2D>().size;
            Vector3 d = a.position - b.position;
            // Each axis compares the centre distance with half the summed sizes: sizes 2 and 2
            // with dx 1.5 give 3 < 4, which is an overlap.
            return Math.Abs(d.x) * 2f < sa.x + sb.x && Math.Abs(d.y) * 2f < sa.y + sb.y;
        }

        [Fact]
        public void TheFreeSpinStopsUnderThePointerAndUsesTheDay()
        {
            Play();
            Assert.Equal("readyto spin", TextOf("DailyRewardTimeText"));
            Click("WheelButton");
            Assert.Equal("DiamondSpinButton is not interactable", Host.Click("DiamondSpinButton"));
            Vector3 start = Segment(1).position;
            Click("FreeSpinButton");
            WaitForStop();

            Transform pointer = GameObject.Find("WheelPointer").transform;
            int prize = pointer.GetComponent<TriggerReward>().Rewaardint;
            Assert.NotEqual(start, Segment(1).position);
            // Prizes count from 0 and segment names from 1, hence prize + 1.
            Assert.True(Overlap(Segment(prize + 1), pointer));
            Assert.Same(Menu.Rewardsprites[prize], Menu.Rewardimage.sprite);
            Click("GetRewardButton");
            Assert.Same(Menu.supriz, Menu.Rewardimage.sprite);
            Assert.False(Interactable("FreeSpinButton"));
            NoExceptions();

            // Claimed: the day is used, the time to midnight is shown and a new menu offers no
            // free spin.
            Assert.Equal(TimeManager.sharedInstance.getCurrentDateNow(), PlayerPrefs.GetInt("oduldegunu"));
            Click("WheelCloseButton");
            Host.Wait(0.1f);
            Assert.Matches(@"^\d\d:\d\d:\d\d$", TextOf("DailyRewardTimeText"));
            Click("WheelButton");
            Assert.False(Interactable("FreeSpinButton"));

            // The last claim was another day: the free spin reaches the open menu.
            PlayerPrefs.SetInt("oduldegunu", TimeManager.sharedInstance.getCurrentDateNow() - 1);
            Host.Wait(0.1f);
            Assert.True(Interactable("FreeSpinButton"));
            Assert.Equal("readyto spin", TextOf("WheelTimeText"));

            // Used, it is not offered again after the prize.
            Click("FreeSpinButton");
            WaitForStop();
            Click("GetRewardButton");
            Assert.False(Interactable("FreeSpinButton"));
        }

        [Fact]
        public void ADiamondSpinNeedsAndCostsTwo()
        {
            Play();
            UnityEngine.Object.FindObjectOfType<Scoremanager>().DiamondsEkle(1);
            Click("WheelButton");
            Assert.False(Interactable("DiamondSpinButton"));
            Click("WheelCloseButton");

            UnityEngine.Object.FindObjectOfType<Scoremanager>().DiamondsEkle(2);
            Click("WheelButton");
            Click("DiamondSpinButton");
            // 1 + 2 = 3 diamonds were held before the spin, which takes 2.
            Assert.Equal(1, Scoremanager.Diamonds);
            Assert.False(Interactable("DiamondSpinButton"));
            WaitForStop();
            Click("GetRewardButton");
            // The prize may add diamonds, so the button is expected to be on exactly when two or
            // more are held.
            Assert.Equal(Scoremanager.Diamonds >= 2, Interactable("DiamondSpinButton"));
            Click("WheelCloseButton");
            Assert.Null(GameObject.Find("WheelMenu(Clone)"));
        }

        static int[] Stock()
        {
            // Money is cast to int, so the money prize is checked in whole units.
            return new[] { Scoremanager.iron, Scoremanager.glass, Scoremanager.wood, Scoremanager.concrete, Scoremanager.bricks, Scoremanager.Diamonds, (int)Scoremanager.Money, Scoremanager.Energy };
        }

        [Fact]
        public void EachPrizePaysAsTheMenuSays()
        {
            Play();
            // Energy is set to 50 so that the 20 energy prize is checked from a known start.
            Scoremanager.Energy = 50;
            Click("WheelButton");
            Host.Wait(0.1f);
            // The prize by segment: what it adds to iron, glass, wood, concrete, bricks, diamonds,
            // money, energy.
            (int what, int amount)[] prizes = { (3, 5), (4, 5), (5, 4), (1, 5), (0, 5), (2, 5), (6, 100), (7, 20) };
            for (int prize = 0; prize < prizes.Length; prize++)
            {
                int[] expected = Stock();
                expected[prizes[prize].what] += prizes[prize].amount;
                // This calls the stop handler with the segment directly, so no spin is needed.
                Menu.spinningstoppedcheck(prize);
                Click("GetRewardButton");
                Assert.Equal(expected, Stock());
            }
            NoExceptions();
        }
    }
}
