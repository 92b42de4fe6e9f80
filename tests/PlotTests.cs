// Plots and construction, the plan shop and repairs.
using System.Linq;
using Example;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PlotTests : GameTest
    {
        /// <summary>
        /// Path of the rows the plan shop makes; a bracketed index picks one row, 0 for Stadium
        /// through 5 for Carfix, in the order the list shows.
        /// </summary>
        const string Plans = "CanvasMenus/PlanShop/PlanList/PlanButton(Clone)";

        /// <summary>
        /// GameObject.Find returns null for inactive objects, so Active also tells whether a menu
        /// or button is shown.
        /// </summary>
        static GameObject Find(string name) => GameObject.Find(name);
        static bool Active(string name) => Find(name) != null;
        static T On<T>(string name) => Find(name).GetComponent<T>();
        /// <summary>
        /// The sprite's name, or null when the image has no sprite.
        /// </summary>
        static string Sprite(string name) => On<Image>(name).sprite?.name;

        // The labels of the plans in the build menu, open or not.
        static string[] BuildMenuPlans()
        {
            // Reads the plan rows from BinaekleMenu directly, so the list can be read whether the
            // build menu is open or not.
            Transform plans = GameScene.Mm.BinaekleMenu.transform.Find("BuildMenuPlans");
            return plans.Cast<Transform>().Select(t => t.GetComponent<AddnuildingBtn>().BtnText.text).ToArray();
        }

        // Opens the plan shop, picks plan i and buys it.
        internal static void BuyPlan(int i)
        {
            // The shop is opened only when it is not already shown; 0.1 seconds let its rows
            // appear before one is picked by index.
            if (!Active("PlanShop")) Click("PlanShopButton");
            Host.Wait(0.1f);
            Click(Plans + "[" + i + "]");
            Click("PlanBuyButton");
            Click("PlanShopCloseButton");
        }

        internal static void BuyPlot(int n)
        {
            // Yes_Btn confirms in the plot's buy menu; with too little money the menu stays open
            // and a Notenough message comes up.
            Click("Plot" + n + "Button");
            Click("Yes_Btn");
        }

        internal static void Build(int plot)
        {
            // The plot's button opens the build menu, and the plan button is then clicked by its
            // clone name.
            Click("Plot" + plot + "Button");
            Click("PlanBuildButton(Clone)");
        }

        [Fact]
        public void ThePlanShopSellsAPlanOnceIntoTheBuildMenu()
        {
            Play("plans@example.com", 3f);
            Click("PlanShopButton");
            Host.Wait(0.1f);
            PlanButton[] rows = Object.FindObjectOfType<PlanScrolllist>().ButtonListesi.Select(b => b.GetComponent<PlanButton>()).ToArray();
            Assert.Equal(new[] { "Stadium", "Lab", "ConcreteFAB", "PetrolFAB", "MedYerlesim", "Carfix" }, rows.Select(r => r.Name.text));
            // Sure shows a plan's time as hh:mm:ss; MedYerlesim takes two minutes.
            Assert.Equal("00:02:00", rows[4].Sure.text);

            Click(Plans + "[4]");
            Assert.Equal("Medium-rise homes.", TextOf("PlanDescriptionText"));
            // MedYerlesim costs more than the 3 on hand, so the purchase is refused and money and
            // the build menu stay as they were.
            Click("PlanBuyButton");
            Assert.Equal("Not enough money", TextOf("CanvasMenus/Notenough(Clone)/NotenoughLabel"));
            Assert.Equal(3f, Scoremanager.Money);
            Assert.Empty(BuildMenuPlans());

            Click(Plans + "[1]");
            // Lab costs 1, taking money from 3 to 2; its row then turns non-interactable, and a
            // second Buy charges nothing, so a plan is sold at most once.
            Click("PlanBuyButton");
            Assert.Equal(2f, Scoremanager.Money);
            Assert.Equal(Plans + "[1] is not interactable", Host.Click(Plans + "[1]"));
            Click("PlanBuyButton");
            Assert.Equal(2f, Scoremanager.Money);
            Assert.Equal(new[] { "Lab" }, BuildMenuPlans());
            // The Lab's build button carries a construction time of 20 seconds.
            Assert.Equal(20, GameScene.Mm.BinaekleMenu.transform.Find("BuildMenuPlans/PlanBuildButton(Clone)").GetComponent<AddnuildingBtn>().Sureofinsaat);
            NoExceptions();
        }

        [Fact]
        public void APlotIsBoughtAndAPlanBuildsOnIt()
        {
            Play("plot@example.com", 3f);
            BuyPlan(1);
            // After the Lab, 2 money is left, too little for plot 3; No_Btn closes the menu, and
            // two seconds let the message go.
            BuyPlot(3);
            Assert.Equal("Not enough money", TextOf("CanvasMenus/Notenough(Clone)/NotenoughLabel"));
            Assert.False(On<Arazi>("Plot3").Arazialindi);
            Click("No_Btn");
            Host.Wait(2f);

            Click("Plot1Button");
            // Plot 1's price is 2, taking money to 0; once the plot is bought, its button's sprite
            // switches to Build.
            Assert.Equal("2", TextOf("CanvasMenus/PlotBuyMenu(Clone)/ust/textpan/pricetext"));
            Click("Yes_Btn");
            Assert.Equal(0f, Scoremanager.Money);
            Assert.False(Active("PlotBuyMenu(Clone)"));
            Assert.Equal("Build", Sprite("Plot1Button"));

            Click("Plot1Button");
            Assert.Equal("Lab", TextOf("CanvasMenus/BuildMenu/BuildMenuPlans/PlanBuildButton(Clone)/PlanBuildLabel"));
            Click("PlanBuildButton(Clone)");
            // One second after the build starts, the 20 seconds read 00:00:19; the plot button is
            // hidden, the plot shows Construction, and Binalevel is 4 while building.
            Host.Wait(1f);
            Assert.False(Active("BuildMenu"));
            Assert.False(Active("Plot1Button"));
            Assert.Equal("00:00:19", TextOf("Plot1TimeText"));
            Assert.Equal("Construction", Sprite("Plot1"));
            Assert.Equal(4, On<EklenenBina>("Plot1").Binalevel);
            Assert.Equal("Plot1BuildingButton is not interactable", Host.Click("Plot1BuildingButton"));

            // After the other 19 seconds Binalevel is 5, the Lab component is on the plot and its
            // button works; the plan was used up, so the build menu is empty.
            Host.Wait(19f);
            Assert.Equal(5, On<EklenenBina>("Plot1").Binalevel);
            Assert.Equal("Lab", Sprite("Plot1"));
            Assert.NotNull(On<Lab>("Plot1"));
            Assert.False(Active("Plot1TimeText"));
            Click("Plot1BuildingButton");
            Assert.Empty(BuildMenuPlans());
            NoExceptions();
        }

        [Fact]
        public void PlotsKeepTheirStateThroughSaveAndLoad()
        {
            Play("plots@example.com", 20f);
            BuyPlot(1);
            BuyPlot(2);
            BuyPlan(1);
            // Plot 1's build menu, opened and closed, leaves no listener that builds on plot 1.
            Click("Plot1Button");
            Click("Plot1Button");
            // Plot 1's button staying shown after plot 2's build starts shows the Lab went to plot
            // 2 and not to plot 1.
            Build(2);
            Assert.True(Active("Plot1Button"));
            // 20 seconds is the Lab's build time, so plot 2 is finished before the save.
            Host.Wait(20f);
            BuyPlot(3);
            // Plan 5 is Carfix; one second into its build the game quits, so it is saved with
            // construction under way.
            BuyPlan(5);
            Build(3);
            Host.Wait(1f);
            Host.Quit();

            Start();
            SignInAndPlay("plots@example.com");

            // Below level 4 the plot: owned, its button opens the build menu.
            Assert.True(On<Arazi>("Plot1").Arazialindi);
            Assert.Equal("Build", Sprite("Plot1Button"));
            Click("Plot1Button");
            Assert.True(Active("BuildMenu"));
            // Level 5: the building with its name, finished at start.
            Assert.Equal(5, On<EklenenBina>("Plot2").Binalevel);
            Assert.Equal("Lab", Sprite("Plot2"));
            Assert.NotNull(On<Lab>("Plot2"));
            Assert.False(Active("Plot2Button"));
            // After loading, a finished building's button is interactable while its plot button
            // stays hidden.
            Assert.True(On<Button>("Plot2BuildingButton").interactable);
            // Level 4: under construction with its plan's name.
            EklenenBina third = On<EklenenBina>("Plot3");
            // Plot 3 reloads at level 4 with the Carfix name and has no Carfix component until its
            // build ends.
            Assert.Equal(4, third.Binalevel);
            Assert.Equal("Carfix", third.Binaname);
            Assert.True(On<Arazi>("Plot3").AraziyePlaneklendi);
            Assert.Null(On<Carfix>("Plot3"));
            // Its construction goes on for the time that was left.
            Assert.Equal("Construction", Sprite("Plot3"));
            Assert.False(Active("Plot3Button"));
            // insaatkalanzaman is the time left as loaded; one second past it, the Carfix
            // component is expected on the plot.
            Host.Wait(third.insaatkalanzaman + 1f);
            Assert.NotNull(On<Carfix>("Plot3"));
            NoExceptions();
        }

        [Fact]
        public void TheHomeIsRepairedFromItsRepairButton()
        {
            Play("home@example.com", 0f);
            Click("TutorialNextButton");
            // Before the repair the home button can't be clicked and the energy timer hasn't
            // started.
            Assert.Equal("HomeButton is not interactable", Host.Click("HomeButton"));
            Assert.False(Object.FindObjectOfType<Energytimer>().Starttimer);

            Click("HomeRepairButton");
            Assert.True(Active("FixMenu"));
            Assert.Equal("Your home", TextOf("FixInfoText"));
            // The home needs 1 brick and level 0; "√" marks a material that is covered.
            Assert.Equal("1", TextOf("FixBricksText"));
            Assert.Equal("√", TextOf("FixBricksMissingText"));
            Assert.Equal("0", TextOf("FixLevelText"));
            Click("FixButton");

            Assert.False(Active("FixMenu"));
            Assert.False(Active("HomeRepairButton"));
            // The repair leaves all five materials at 0, makes the home owned, swaps its sprite
            // and starts the energy timer.
            Assert.Equal(0, Scoremanager.iron + Scoremanager.glass + Scoremanager.wood + Scoremanager.concrete + Scoremanager.bricks);
            fixablebuilding home = On<fixablebuilding>("Home");
            Assert.True(home.Owned);
            Assert.Equal("Home", Sprite("Home"));
            Assert.True(Object.FindObjectOfType<Energytimer>().Starttimer);
            Click("HomeButton");
            Assert.Equal("Your home", TextOf("HomeMenuTitle"));
            NoExceptions();
        }

        [Fact]
        public void ARepairNeedsAllFiveMaterialsAndTheLevelAndTakesThem()
        {
            Play("repair@example.com", 0f);
            // The depot needs 3 of each material: with 2 bricks, the bricks' missing text reads 1
            // in red, covered materials read √ in green, and FixButton stays off.
            Scoremanager.iron = 10;
            Scoremanager.glass = 5;
            Scoremanager.wood = 6;
            Scoremanager.concrete = 7;
            Scoremanager.bricks = 2;
            Click("DeepoRepairButton");
            string[] missing = { "FixIronMissingText", "FixWoodMissingText", "FixGlassMissingText", "FixBricksMissingText", "FixConcreteMissingText" };
            Assert.Equal(new[] { "√", "√", "√", "1", "√" }, missing.Select(TextOf));
            Assert.Equal(Color.red, On<Text>("FixBricksMissingText").color);
            Assert.Equal(Color.green, On<Text>("FixIronMissingText").color);
            Assert.False(On<Button>("FixButton").interactable);
            Click("FixCloseButton");

            // All five covered but level 0 of the 1 needed; then level 1.
            Scoremanager.bricks = 8;
            Click("DeepoRepairButton");
            Assert.All(missing.Select(TextOf), t => Assert.Equal("√", t));
            // With every material covered FixButton is still off, because level 0 is below the 1
            // needed.
            Assert.False(On<Button>("FixButton").interactable);
            Click("FixCloseButton");
            // The home's menu, left open, isn't repaired with the depot.
            Scoremanager.PlayerLevel = 1;
            // The home's repair menu is opened first and the depot's over it; FixButton then acts
            // on the depot only.
            Click("HomeRepairButton");
            Click("DeepoRepairButton");
            Click("FixButton");

            // 3 of each is taken: 10, 5, 6, 7 and 8 become 7, 2, 3, 4 and 5.
            Assert.Equal(new[] { 7, 2, 3, 4, 5 }, new[] { Scoremanager.iron, Scoremanager.glass, Scoremanager.wood, Scoremanager.concrete, Scoremanager.bricks });
            fixablebuilding depo = On<fixablebuilding>("Deepo");
            Assert.True(depo.Owned);
            Assert.Equal(1, depo.BinaLevel);
            Assert.Equal("Deepo", Sprite("Deepo"));
            Assert.True(On<Button>("DeepoButton").interactable);
            // The home stays unowned, and the depot repair does not start the energy timer.
            Assert.False(On<fixablebuilding>("Home").Owned);
            Assert.False(Object.FindObjectOfType<Energytimer>().Starttimer);
            NoExceptions();
        }
    }
}
