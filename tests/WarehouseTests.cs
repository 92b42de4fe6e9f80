// The warehouse, material orders by train, the office and found materials.
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the game through its UI to check warehouse sales and upgrades, train orders, the
    /// office figures and found materials. Each test may first set the static Scoremanager stock.
    /// PlayWith then signs up, seeds the cloud money and diamonds, and opens the game scene. The
    /// test clicks named objects and reads their texts. Because the stock fields are static and
    /// shared, a value set before PlayWith is what the scene starts with. Stock reads the fields
    /// back in the order iron, glass, wood, concrete, bricks, which every expected array follows.
    /// </summary>
    public class WarehouseTests : GameTest
    {
        static Scoremanager Sm => Object.FindObjectOfType<Scoremanager>();
        /// <summary>
        /// GameObject.Find returns only active objects, so this is false for hidden and for
        /// destroyed objects alike.
        /// </summary>
        static bool Active(string name) => GameObject.Find(name) != null;
        /// <summary>
        /// For an inactive button Find gives null and this throws instead of returning false, so
        /// use Active first when the button may be hidden.
        /// </summary>
        static bool Interactable(string name) => GameObject.Find(name).GetComponent<Button>().interactable;
        static int[] Stock => new[] { Scoremanager.iron, Scoremanager.glass, Scoremanager.wood, Scoremanager.concrete, Scoremanager.bricks };

        // Signs up with the cloud's money and diamonds and starts the game scene.
        static void PlayWith(float money = 0f, int diamonds = 0)
        {
            SignUp("depot@example.com");
            // These are set after SignUp and before ClickPlay, so the scene opens with these
            // amounts: the 150 becomes 150.10 after one brick is sold.
            onlyONE.instance.Moneyfromfirebase = money;
            onlyONE.instance.Diamondfromfirebase = diamonds;
            ClickPlay();
        }

        static void Clicks(string name, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Click(name);
            }
        }

        // Selects the first slot of the open warehouse menu and sells the given amount of it.
        static void SellFirst(int amount)
        {
            // Find returns the first active slot, so once a material runs out the next one held
            // moves up: with no bricks left, this picks iron.
            Click("MaterialSlot(Clone)");
            Clicks("WarehousePlusButton", amount);
            Click("WarehouseSellButton");
        }

        [Fact]
        public void WarehouseSellsAMaterialAndUpgrades()
        {
            PlayWith(150f);
            Click("WarehouseButton");
            Assert.Equal("40", TextOf("WarehouseCapacityText"));
            Assert.Equal("5", TextOf("WarehouseStockText"));
            Assert.Equal("100$", TextOf("WarehouseUpgradePriceText"));
            Assert.Equal("0", TextOf("WarehouseLevelText"));
            // Selling stays disabled until a slot and an amount are chosen.
            Assert.False(Interactable("WarehouseSellButton"));

            // The first slot is the bricks (0.10 each).
            Click("MaterialSlot(Clone)");
            Click("WarehousePlusButton");
            Assert.Equal("0.1$", TextOf("WarehouseSellMoneyText"));
            Click("WarehouseSellButton");
            Assert.Equal(0, Scoremanager.bricks);
            Assert.Equal("4", TextOf("WarehouseStockText"));
            // 150 + 0.10 = 150.10: the money text keeps two decimals, while the sale text drops
            // the trailing zero.
            Assert.Equal("150.10$", TextOf("MoneyText"));

            Click("WarehouseUpgradeButton");
            Assert.Equal("45", TextOf("WarehouseCapacityText"));
            Assert.Equal("1", TextOf("WarehouseLevelText"));
            // The level 0 price is taken (150.10 − 100 = 50.10), and the capacity grows by 5.
            Assert.Equal("50.10$", TextOf("MoneyText"));
            Click("WarehouseCloseButton");
            Assert.False(Active("WarehouseMenu(Clone)"));
            Host.Wait(1f);
            NoExceptions();
        }

        [Fact]
        public void WarehouseUpgradePriceCapacitySaleAndSlots()
        {
            // This is set before PlayWith so that the scene starts with two iron and the iron slot
            // exists.
            Scoremanager.iron = 2;
            PlayWith(300f);
            Click("WarehouseButton");
            Assert.True(Interactable("WarehouseUpgradeButton"));
            Click("WarehouseUpgradeButton");
            // Level 1: 45 places for 200, which money equal to the price can't pay.
            Assert.Equal("45", TextOf("WarehouseCapacityText"));
            Assert.Equal("200$", TextOf("WarehouseUpgradePriceText"));
            // 300 − 100 = 200, which equals the next price, so buying the upgrade needs strictly
            // more money than the price.
            Assert.Equal(200f, Scoremanager.Money);
            Assert.False(Interactable("WarehouseUpgradeButton"));

            // Slots by creation order: bricks, iron, concrete, glass, wood; each sale pays its price.
            // Two iron chosen, then the bricks (one held): the amount starts again at 0.
            Click("CanvasMenus/WarehouseMenu(Clone)/WarehouseSlots/MaterialSlot(Clone)[1]");
            Clicks("WarehousePlusButton", 2);
            SellFirst(1);
            Assert.Equal(0, Scoremanager.bricks);
            // The values are compared to three decimals because money is a float: 200 + 0.10.
            Assert.Equal(200.1f, Scoremanager.Money, 3);
            Assert.True(Interactable("WarehouseUpgradeButton"));
            // 200.1 is above the 200 price, so 200.1 − 200 = 0.1 remains. Capacity goes from 45 to
            // 50, and 500 becomes the level 2 price.
            Click("WarehouseUpgradeButton");
            Assert.Equal("50", TextOf("WarehouseCapacityText"));
            Assert.Equal("500$", TextOf("WarehouseUpgradePriceText"));
            Assert.Equal("2", TextOf("WarehouseLevelText"));
            Assert.Equal(0.1f, Scoremanager.Money, 3);

            Click("MaterialSlot(Clone)");
            Clicks("WarehousePlusButton", 3);
            // With two iron held, three pluses stop at 2, and three minuses stop at 0.
            Assert.Equal("2", TextOf("WarehouseAmountText"));
            Clicks("WarehouseMinusButton", 3);
            Assert.Equal("0", TextOf("WarehouseAmountText"));
            Clicks("WarehousePlusButton", 2);
            Click("WarehouseSellButton");
            Assert.Equal(0, Scoremanager.iron);
            // 0.1 + 2 × 0.30 = 0.7, so iron sells at 0.30 each.
            Assert.Equal(0.7f, Scoremanager.Money, 3);
            // Concrete 0.20, glass 0.20, wood 0.30: a slot for each material still held.
            float before = Scoremanager.Money;
            int slots = 3;
            foreach (float price in new[] { 0.2f, 0.2f, 0.3f })
            {
                // The post-decrement checks 3, 2 and 1 slots before the sales, because selling the
                // last unit of a material removes its slot.
                Assert.Equal(slots--, GameObject.Find("WarehouseSlots").transform.childCount);
                SellFirst(1);
                Assert.Equal(before + price, Scoremanager.Money, 3);
                before = Scoremanager.Money;
            }
            Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Stock);
            Assert.Equal(0, GameObject.Find("WarehouseSlots").transform.childCount);
            // With no slot left, the sell button is hidden, not just disabled.
            Assert.False(Active("WarehouseSellButton"));
            NoExceptions();
        }

        [Fact]
        public void OrderComesByTrainAndIsClaimed()
        {
            PlayWith(3000f, 6);
            Ordertimer station = Object.FindObjectOfType<Ordertimer>();
            Click("OrderMenuButton");
            Clicks("WoodPlus", 2);
            Click("GlassPlus");
            Clicks("IronPlus", 40);
            // With the order prices: 40 × 55 + 85 + 2 × 25 = 2335.
            Assert.Equal("2335", TextOf("OrderTotalText"));
            // 5 held and 43 ordered don't fit the 40 places; 34 ordered do.
            Click("OrderBuyButton");
            Assert.Equal("notenoughspace", GameObject.Find("Notenough(Clone)").GetComponentInChildren<LocalizedText>().key);
            // A refused order takes no money.
            Assert.Equal(3000f, Scoremanager.Money);
            // 31 iron leaves 34 ordered, and 5 + 34 = 39 fits. The cost is 31 × 55 + 85 + 50 =
            // 1840, so 3000 − 1840 = 1160 remains.
            Clicks("IronMinus", 9);
            Click("OrderBuyButton");
            Assert.Equal(1160f, Scoremanager.Money);
            // Kalansure is the remaining wait in seconds, and 43200 is 12 hours.
            Assert.Equal(43200, station.Kalansure);
            Assert.True(Active("OrderWaitPanel"));

            // Five diamonds halve the 12 hours five times; a sixth is not taken.
            Clicks("OrderDiamondButton", 6);
            // 43200 / 2^5 = 1350, leaving 6 − 5 = 1 diamond.
            Assert.Equal(1350, station.Kalansure);
            Assert.Equal(1, Scoremanager.Diamonds);
            Host.Step(Host.FrameTime);
            // 1350 seconds is 22:30, so one frame later the text shows 22:29.
            Assert.Equal("00:00:22:29", TextOf("OrderTimeText"));
            Assert.False(Interactable("ClaimOrderButton"));

            // Waiting past the 1350 seconds lets the train arrive and stand still with x between
            // −70 and −50.
            Host.Wait(1365f);
            Trainmovement train = Object.FindObjectOfType<Trainmovement>();
            Assert.False(train.Moving);
            Assert.InRange(train.transform.position.x, -70f, -50f);
            Assert.True(Active("OrderPackage") && Active("OrderReadyText") && Active("OrderArrivedIcon"));

            // Wood, glass, then iron: 39 of the 40 places.
            Click("ClaimOrderButton");
            // Each material held 1 before the claim: iron is 1 + 31, glass 1 + 1 and wood 1 + 2,
            // while concrete and bricks stay the same.
            Assert.Equal(new[] { 32, 2, 3, 1, 1 }, Stock);
            Assert.Equal("32", TextOf("InventoryIronText"));
            Assert.True(train.Moving);
            Assert.False(Active("OrderPackage"));

            // No order running: the diamond shows the not-enough panel for a second.
            Click("OrderDiamondButton");
            Assert.True(Active("NotEnoughDiamond"));
            // Without a running order, the diamond is not spent.
            Assert.Equal(1, Scoremanager.Diamonds);
            Host.Wait(1.2f);
            Assert.False(Active("NotEnoughDiamond"));
            NoExceptions();
        }

        [Fact]
        public void OrderPricesTotalAndRefusals()
        {
            // Before anything is ordered, this gives 40 + 1 + 1 + 1 + 0 = 43 held, above the 40
            // capacity.
            Scoremanager.iron = 40;
            Scoremanager.bricks = 0;
            PlayWith();
            Click("OrderMenuButton");
            string[] rows = { "Iron", "Glass", "Wood", "Concrete", "Bricks" };
            foreach (string row in rows)
            {
                Click(row + "Plus");
            }
            Assert.Equal(new[] { "55", "85", "25", "35", "66" }, rows.Select(r => TextOf(r + "CostText")));
            Assert.Equal("266", TextOf("OrderTotalText"));
            Clicks("IronMinus", 2);
            Assert.Equal("0", TextOf("IronAmountText"));
            // Two minuses from 1 stop the amount at 0, and the total drops by 55: 266 − 55 = 211.
            Assert.Equal("211", TextOf("OrderTotalText"));

            // 43 of 40 places held: no room.
            Click("OrderBuyButton");
            // Money is 0 here as well, yet the space refusal is the one shown.
            Assert.Equal("notenoughspace", GameObject.Find("Notenough(Clone)").GetComponentInChildren<LocalizedText>().key);
            Host.Wait(2f);

            // Room for the 4 ordered after selling 8 iron, but 2.40 money: the not-enough panel for
            // a second.
            Click("WarehouseButton");
            // With no bricks, the first slot is iron. The sale pays 8 × 0.30 = 2.40 and leaves 35
            // held, and 35 + 4 ordered = 39 places.
            SellFirst(8);
            Click("WarehouseCloseButton");
            Click("OrderBuyButton");
            Assert.True(Active("OrderNotEnoughMoney"));
            Host.Wait(1.2f);
            Assert.False(Active("OrderNotEnoughMoney"));

            // A zero total does nothing.
            foreach (string row in rows)
            {
                Click(row + "Minus");
            }
            Assert.Equal("0", TextOf("OrderTotalText"));
            Click("OrderBuyButton");
            Assert.False(Active("OrderNotEnoughMoney") || Active("Notenough(Clone)") || Active("OrderWaitPanel"));
            Assert.Equal(2.4f, Scoremanager.Money, 3);
            NoExceptions();
        }

        [Fact]
        public void OfficeShowsTheStock()
        {
            Scoremanager.iron = 3;
            PlayWith();
            Click("WarehouseButton");
            SellFirst(1);
            Click("WarehouseCloseButton");
            Click("InventoryButton");
            // After one brick is sold, the office texts read back iron 3, glass, wood and concrete
            // 1, and bricks 0.
            Assert.Equal(new[] { "3", "1", "1", "1", "0" }, new[] { "Iron", "Glass", "Wood", "Concrete", "Bricks" }.Select(m => TextOf("Inventory" + m + "Text")));
            NoExceptions();
        }

        [Fact]
        public void OfficeProfitIsGreenAboveZeroElseRed()
        {
            PlayWith();
            Text profit = GameObject.Find("InventoryDailyProfitText").GetComponent<Text>();
            Sm.Dailyincome("Car Wash", 0f);
            // Zero shows red, so green needs income strictly above zero.
            Assert.Equal(("0", Color.red), (profit.text, profit.color));
            Sm.Dailyincome("Car Wash", 14f);
            Assert.Equal(("14", Color.green), (profit.text, profit.color));
            Object.FindObjectOfType<Inventory>().Buildingsandcosts("Car Wash", 20, "carwash");
            // The daily cost of 20 set against the 14 income gives 14 − 20 = −6, and the cost text
            // carries the minus sign without a $.
            Assert.Equal(("-6", Color.red), (profit.text, profit.color));
            Assert.Equal("-20", TextOf("InventoryDailyCostText"));
            // The hotel, added second, fills its own row.
            Inventory office = Object.FindObjectOfType<Inventory>();
            office.Buildingsandcosts("Hotel", 5, "hotel");
            // costprefabs[1] is the second row added, and its first two Text children hold the
            // name and the cost with a $.
            Assert.Equal(new[] { "Hotel", "-5$" }, office.costprefabs[1].GetComponentsInChildren<Text>().Take(2).Select(t => t.text));
            NoExceptions();
        }

        [Fact]
        public void FoundMaterialIsTakenIntoStock()
        {
            PlayWith();
            Menuilegonder entrance = Object.FindObjectOfType<Menuilegonder>();
            // This runs up to 20 washes until a found-material offer appears. Each wash waits up
            // to 60 seconds for entrance.Arac to be set, washes for 21 seconds, then taps the
            // platform.
            for (int i = 0; i < 20 && !Active("FoundTakeButton"); i++)
            {
                for (int wait = 0; wait < 60 && entrance.Arac == null; wait++)
                {
                    Host.Wait(1f);
                }
                Click("WashEntrance");
                Click("WashYesButton");
                Host.Wait(21f);
                Click("WashPlatform");
                Host.Step(Host.FrameTime);
            }
            FounMenu find = Object.FindObjectOfType<FounMenu>();
            // The shown sprite's index in materialresimleri is used as the Stock index, so both
            // arrays must list the materials in the same order.
            int material = System.Array.IndexOf(find.materialresimleri, find.Matresmi.sprite);
            // The text carries a leading +, so "+3" gives 3.
            int amount = int.Parse(find.Matsayisitext.text.TrimStart('+'));
            int[] expected = Stock;
            expected[material] += amount;
            Click("FoundTakeButton");
            Assert.Equal(expected, Stock);
            // Unity's == treats a destroyed object as null, so this checks that taking the
            // material closes the menu.
            Assert.True(find == null);
            NoExceptions();
        }
    }
}
