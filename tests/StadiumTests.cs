// The stadium: built on a plot from the "Stadium" plan, it runs a contract with a team and a
// sponsor's ad.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Exercises the stadium through its UI and through its public members. BuildStadium is the
    /// shared setup: a fresh account buys, builds and opens plot 1, and the tests then start from a
    /// level 1 stadium with 6$ left. The first test accepts an offered contract and an ad, then
    /// waits past both to check the money and the reset state. The second calls Kapasite and
    /// ContractBasla directly for each level, and the third calls Settingcontract repeatedly to
    /// collect the teams offered at each StadLevel.
    /// </summary>
    public class StadiumTests : GameTest
    {
        /// <summary>
        /// GameObject.Find returns only active objects, so this is false both for a missing object
        /// and for an inactive one.
        /// </summary>
        static bool Active(string name) => GameObject.Find(name) != null;

        // A player with 10$ buys the Stadium plan (2$) and plot 1 (2$), builds it (30 s) and opens it.
        static Stadium BuildStadium(string email)
        {
            Play(email, 10f);
            PlotTests.BuyPlan(0);
            PlotTests.BuyPlot(1);
            PlotTests.Build(1);
            // The 30 s build has to finish before the building button opens the stadium.
            Host.Wait(30f);
            Click("Plot1BuildingButton");
            return GameObject.Find("Plot1").GetComponent<Stadium>();
        }

        [Fact]
        public void AStadiumRunsAContractAndAnAd()
        {
            BuildStadium("stadium@example.com");
            Assert.Equal("1", TextOf("StadiumLevelText"));
            Assert.Equal("5000", TextOf("StadiumCapacityText"));

            Click("StadiumContractButton");
            // The offer's values are read before accepting, because the offer closes on accept.
            // The audience has no text in the offer, so it comes from the component.
            Contractcreator offer = UnityEngine.Object.FindObjectOfType<Contractcreator>();
            string team = TextOf("ContractTeamText");
            int fee = int.Parse(TextOf("ContractFeeText"));
            int time = int.Parse(TextOf("ContractTimeText"));
            int audience = offer.Seyircisayisi;
            Click("ContractAcceptButton");
            Host.Wait(0.1f);
            Assert.False(Active("ContractOffer(Clone)"));
            Assert.True(Active("Activitelaunched(Clone)"));
            Assert.Equal(team, TextOf("StadiumContractTeamText"));
            Assert.Equal(audience.ToString(), TextOf("StadiumAudienceText"));
            // Host.Click returns a message instead of clicking when a button can't be used, so
            // this proves the contract button is locked while a contract runs.
            Assert.Equal("StadiumContractButton is not interactable", Host.Click("StadiumContractButton"));

            Click("StadiumAdButton");
            Assert.True(Active("AdMenu"));
            // The second ad slot is expected to hold the Tyres ad, which shows 59 after one
            // second.
            Click("CanvasMenus/AdMenu/AdSlots/AdSlot(Clone)[1]");
            Host.Wait(1f);
            Assert.False(Active("AdMenu"));
            Assert.Equal("Tyres", TextOf("StadiumAdNameText"));
            Assert.Equal("59", TextOf("StadiumAdTimeText"));
            Assert.Equal("StadiumAdButton is not interactable", Host.Click("StadiumAdButton"));

            // This wait covers both the contract and the ad, which had 59 s left.
            Host.Wait(Math.Max(time, 60));
            // The 6 is what is left of 10$ after the 2$ plan and the 2$ plot. At level 1 the
            // ticket is 1, so the contract adds its fee plus one per spectator.
            Assert.Equal(6f + fee + audience, Scoremanager.Money);
            Assert.True(GameObject.Find("StadiumContractButton").GetComponent<Button>().interactable);
            Assert.Equal("0", TextOf("StadiumAudienceText"));
            Assert.False(Stadium.Reklamvar);
            Assert.Null(Stadium.Adresmi);
            Assert.Equal("No AD", TextOf("StadiumAdNameText"));
            Click("StadiumAdButton");
            Assert.True(Active("AdMenu"));
            NoExceptions();
        }

        [Fact]
        public void TheLevelSetsCapacityAndTicketsAndAContractPaysOnceAtItsEnd()
        {
            Stadium stadium = BuildStadium("levels@example.com");
            // These are the capacity and ticket price per level. For example, at level 6 a
            // contract with fee 100 and audience 1000 pays 100 + 1000 × 3 = 3100.
            int[] capacity = { 5000, 7500, 10000, 20000, 40000, 70000, 100000 };
            int[] ticket = { 1, 1, 1, 2, 2, 3, 3 };
            for (int level = 1; level <= 7; level++)
            {
                stadium.Kapasite(level);
                Assert.Equal(capacity[level - 1], Stadium.StadKapasitesi);
                float before = Scoremanager.Money;
                stadium.ContractBasla("Team" + level, 100, 2, 3, 1000);
                // A second start while a contract runs is ignored. The company name stays, and the
                // payout uses only the first contract's numbers.
                stadium.ContractBasla("Other", 9999, 2, 3, 9999);
                Assert.Equal("Team" + level, Stadium.Contractcompany);
                Host.Wait(1f);
                Assert.True(Stadium.contractvar);
                // Nothing is paid while the contract runs. It ends between 1 s and 3 s and pays
                // once.
                Assert.Equal(before, Scoremanager.Money);
                Host.Wait(2f);
                Assert.False(Stadium.contractvar);
                Assert.Equal(before + 100 + 1000 * ticket[level - 1], Scoremanager.Money);
            }
            NoExceptions();
        }

        [Fact]
        public void TheStadiumLevelChoosesTheTeamsOffered()
        {
            Stadium stadium = BuildStadium("teams@example.com");
            Click("StadiumContractButton");
            Contractcreator creator = UnityEngine.Object.FindObjectOfType<Contractcreator>();
            string[] Teams(int level)
            {
                // StadLevel is static, and the flag is cleared before every draw. Sorting the set
                // makes the comparison independent of draw order.
                Stadium.StadLevel = level;
                HashSet<string> teams = new HashSet<string>();
                for (int i = 0; i < 60; i++)
                {
                    stadium.varsecilmedi = false;
                    creator.Settingcontract();
                    teams.Add(creator.Firmaadi);
                }
                return teams.OrderBy(t => t).ToArray();
            }

            // Levels 1 to 3 offer two teams, levels 4 and 5 offer three, and levels 6 and 7 offer
            // five. The names are spelt as the game shows them.
            string[] two = { "Soccer Team", "Volleyball Team" };
            string[] three = { "Cricet Team", "Soccer Team", "Volleyball Team" };
            string[] five = { "American Football Team", "Cricet Team", "NBA Team", "Soccer Team", "Volleyball Team" };
            Assert.Equal(two, Teams(1));
            Assert.Equal(two, Teams(3));
            Assert.Equal(three, Teams(4));
            Assert.Equal(three, Teams(5));
            Assert.Equal(five, Teams(6));
            Assert.Equal(five, Teams(7));

            // An offer not taken is offered again as it was.
            string fee = creator.ContOffer.ToString();
            // Closing and reopening must show the last drawn team and its fee again, not a new
            // draw.
            Click("ContractOfferCloseButton");
            Click("StadiumContractButton");
            Assert.Equal(creator.Firmaadi, TextOf("ContractTeamText"));
            Assert.Equal(fee, TextOf("ContractFeeText"));
            NoExceptions();
        }
    }
}
