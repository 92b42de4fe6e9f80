// Scene 1: the warehouse, orders, recycling, energy, tutorial and office.
// The train runs on its own line far above the road and the garbage truck far below it, so their
// colliders meet only the station and the bin.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class GameScene
    {
        private static readonly string[] MaterialNames = { "Iron", "Glass", "Wood", "Concrete", "Bricks" };
        private static GameObject foundMaterialPrefab;

        static void Economy()
        {
            Transform hud = CanvasMenus.Find("Hud");
            Canvas gameCanvas = CanvasGame.GetComponent<Canvas>();

            Depo depo = BuildWarehouse();
            Inventory inventory = BuildOffice(hud);
            Ordertimer order = BuildOrders(hud, depo, inventory, gameCanvas);
            RecycleMenu recycle = BuildRecycling(gameCanvas);
            Energytimer energy = BuildEnergy(hud);
            tutarialmanager tutorial = BuildTutorial(recycle, gameCanvas);

            // The sprites of the buildings that a plot can get (EklenenBina by Binaname).
            Binaresimleri pictures = Add<Binaresimleri>("BuildingPictures");
            pictures.binaresimleri = new List<Binaresimleri.Resimler>();
            foreach (string building in new[] { "Stadium", "Lab", "ConcreteFAB", "PetrolFAB", "MedYerlesim", "Carfix" })
            {
                pictures.binaresimleri.Add(new Binaresimleri.Resimler
                {
                    BinaName = building,
                    Binaresmi = Sprite(building),
                    Upgraded1 = Sprite(building + "Upgraded1"),
                    Upgraded2 = Sprite(building + "Upgraded2")
                });
            }

            Gm.Myordertimer = order;
            Gm.Myrecyclemenu = recycle;
            Gm.Myenergytimer = energy;
            Gm.myTutmanager = tutorial;
            Gm.MyInventory = inventory;
            Gm.Mybinaresimleri = pictures;
        }

        // The found-material popup (FounMenu) that a service or a recycle click may spawn; one
        // prefab, made on first use, for every part that needs a Foundprefab.
        public static GameObject FoundMaterialPrefab()
        {
            if (foundMaterialPrefab != null) return foundMaterialPrefab;
            GameObject found = Prefab("FoundMaterial");
            found.AddComponent<Image>();
            FounMenu menu = found.AddComponent<FounMenu>();
            menu.Matresmi = Add<Image>("FoundImage", found.transform);
            menu.Matsayisitext = Txt("FoundAmountText", found.transform);
            menu.Takebutton = Btn("FoundTakeButton", found.transform);
            menu.materialresimleri = new Sprite[MaterialNames.Length];
            for (int i = 0; i < MaterialNames.Length; i++)
            {
                menu.materialresimleri[i] = Sprite(MaterialNames[i]);
            }
            foundMaterialPrefab = found;
            return found;
        }

        // The warehouse building and its menu, spawned on CanvasMenus by a click.
        private static Depo BuildWarehouse()
        {
            GameObject building = Obj("Warehouse", CanvasGame, -600f, 600f);
            building.AddComponent<Image>();
            Depo depo = building.AddComponent<Depo>();
            depo.Maxmat = 40;
            depo.Menukonumu = CanvasMenus;
            depo.myscoremanager = Sm;
            depo.iron = Sprite("Iron");
            depo.glass = Sprite("Glass");
            depo.wood = Sprite("Wood");
            depo.concrete = Sprite("Concrete");
            depo.bricks = Sprite("Bricks");
            depo.bos = Sprite("Empty");
            Btn("WarehouseButton", building.transform, depo.Menuolustur);

            GameObject menu = Prefab("WarehouseMenu");
            menu.AddComponent<Image>();
            DepoMenu view = menu.AddComponent<DepoMenu>();
            Transform m = menu.transform;
            Txt("WarehouseTitle", m, "infodepo");
            view.capacity = Txt("WarehouseCapacityText", m);
            view.current = Txt("WarehouseStockText", m);
            view.Upgradeprice = Txt("WarehouseUpgradePriceText", m);
            view.DepoLeveltext = Txt("WarehouseLevelText", m);
            view.upgradeBTN = Btn("WarehouseUpgradeButton", m, view.upgradeBtnpressed);
            view.MatSlotlarburaya = Obj("WarehouseSlots", m).transform;
            view.Matresmi = Add<Image>("WarehouseSelectedImage", m);
            view.MinusBtn = Btn("WarehouseMinusButton", m);
            view.PlusBtn = Btn("WarehousePlusButton", m);
            view.Adet = Txt("WarehouseAmountText", m);
            view.Kananilacakpara = Txt("WarehouseSellMoneyText", m);
            view.SellBtn = Btn("WarehouseSellButton", m);
            Btn("WarehouseCloseButton", m, view.destroymenu);
            depo.Depomenu = menu;

            GameObject slot = Prefab("MaterialSlot");
            slot.AddComponent<Image>();
            slot.AddComponent<Button>();
            materialslot slotView = slot.AddComponent<materialslot>();
            slotView.Matimage = Add<Image>("MaterialSlotImage", slot.transform);
            slotView.Matsayisitext = Txt("MaterialSlotCount", slot.transform);
            depo.Materialslot = slot;

            Sm.Mydepo = depo;
            return depo;
        }

        // The office panel (Mm.Inventorymenu) with the stock and the daily cost, income and profit.
        private static Inventory BuildOffice(Transform hud)
        {
            Transform panel = Mm.Inventorymenu.transform;
            Inventory inventory = Mm.Inventorymenu.AddComponent<Inventory>();
            inventory.iron = Txt("InventoryIronText", panel);
            inventory.Glass = Txt("InventoryGlassText", panel);
            inventory.Wood = Txt("InventoryWoodText", panel);
            inventory.Concrete = Txt("InventoryConcreteText", panel);
            inventory.Bricks = Txt("InventoryBricksText", panel);
            inventory.Dailytotalcosttext = Txt("InventoryDailyCostText", panel);
            inventory.dailyincometext = Txt("InventoryDailyIncomeText", panel);
            inventory.dailyprofittext = Txt("InventoryDailyProfitText", panel);
            inventory.Panelkonumu = Obj("InventoryCostRows", panel).transform;

            // A cost row: the building's name (localized), its daily cost and its daily income.
            GameObject row = Prefab("CostRow");
            Txt("CostRowName", row.transform, "carwash");
            Txt("CostRowCost", row.transform);
            Txt("CostRowIncome", row.transform);
            inventory.Costprefab = row;

            Btn("InventoryButton", hud, Mm.InventoryMenu);
            Sm.myinventory = inventory;
            return inventory;
        }

        // The order menu inside Mm.BuyMalzemeMenu, the railway with its station (Ordertimer) and
        // the train station button that level 3 unlocks.
        private static Ordertimer BuildOrders(Transform hud, Depo depo, Inventory inventory, Canvas gameCanvas)
        {
            GameObject orderMenu = Mm.BuyMalzemeMenu;
            Transform om = orderMenu.transform;

            // The buy page: one row per material, in the order iron, glass, wood, concrete,
            // bricks (material numbers 0-4, unit prices 55, 85, 25, 35, 66 by that number).
            GameObject buyPanel = Panel("OrderBuyPanel", om, true);
            Malzemetotalcost total = buyPanel.AddComponent<Malzemetotalcost>();
            int[] prices = { 55, 85, 25, 35, 66 };
            total.scriptler = new Malzemealissatis[MaterialNames.Length];
            total.Malzeme = new int[MaterialNames.Length];
            for (int i = 0; i < MaterialNames.Length; i++)
            {
                int malno = i;
                string material = MaterialNames[i];
                GameObject line = Obj(material + "Row", buyPanel.transform, 0f, -60f * i);
                Malzemealissatis row = line.AddComponent<Malzemealissatis>();
                row.degersayi = prices[i];
                row.arti = Btn(material + "Plus", line.transform, () => row.AddtoMiktar(malno));
                row.eksi = Btn(material + "Minus", line.transform, () => row.CikarMiktardan(malno));
                row.Miktar = Txt(material + "AmountText", line.transform);
                row.Miktar.text = "0";
                row.Deger = Txt(material + "CostText", line.transform);
                row.Deger.text = "0";
                total.scriptler[i] = row;
            }
            total.Totalcosttext = Txt("OrderTotalText", buyPanel.transform);
            total.Totalcosttext.text = "0";
            Btn("OrderBuyButton", buyPanel.transform, total.Buymalzeme);
            total.Mydepo = depo;

            GameObject notEnoughMoney = Panel("OrderNotEnoughMoney", om);
            Txt("OrderNotEnoughMoneyText", notEnoughMoney.transform, "notenoughmoney");
            total.notenoughmoney = notEnoughMoney;

            // The waiting page: the countdown and the diamond speed-up.
            GameObject waitPanel = Panel("OrderWaitPanel", om);
            total.surepaneli = waitPanel;
            Text countdown = Txt("OrderTimeText", waitPanel.transform);
            Button diamond = Btn("OrderDiamondButton", waitPanel.transform);
            Btn("OrderCloseButton", om, () => Mm.Menukapat(orderMenu));

            Mm.mymalzemetotalcost = total;
            Mm.panelsiparis = waitPanel;
            Mm.panelBuy = buyPanel;
            Btn("OrderMenuButton", hud, Mm.Buymalzememenu);

            // The railway: the train comes from TrainStart, stops at the station's collider and
            // leaves for TrainEnd once the order is claimed.
            Transform railway = Obj("Railway", CanvasGame).transform;
            Transform start = Obj("TrainStart", railway, -1200f, 2000f).transform;
            Transform stop = Obj("TrainStop", railway, 0f, 2000f).transform;
            Transform end = Obj("TrainEnd", railway, 1200f, 2000f).transform;

            GameObject train = Prefab("Train");
            train.AddComponent<Image>();
            train.AddComponent<Trainmovement>();
            Col(train, 100f, 40f);
            train.AddComponent<Rigidbody2D>();
            train.AddComponent<AudioSource>();

            // The station: its Button claims the arrived order, its collider stops the train.
            Button claim = Btn("ClaimOrderButton", railway, null, 0f, 2000f);
            Col(claim.gameObject, 20f, 20f);
            Ordertimer order = claim.gameObject.AddComponent<Ordertimer>();
            claim.onClick.AddListener(order.claimReward);
            diamond.onClick.AddListener(order.Diamondused);
            order.Mycanvasreal = gameCanvas;
            order.Canvasofbine = railway;
            order.Train = train;
            order.Startplace = start;
            order.Trenistonu = stop;
            order.Endplace = end;
            order.suregosteren = countdown;
            order.Paket = Obj("OrderPackage", claim.transform);
            order.Paket.AddComponent<Image>();
            order.Orderreadytext = Txt("OrderReadyText", claim.transform);
            order.Paketgeldi = Panel("OrderArrivedIcon", hud, true);
            order.mymalzemescript = total;
            order.Myinventory = inventory;
            order.notenoughdiamond = Sm.NotenoughDiamond;

            Button station = Btn("TrainStationButton", railway, Mm.Buymalzememenu, 0f, 2100f);
            station.gameObject.SetActive(false);
            Sm.TrenistasyonuBtn = station.gameObject;
            order.TrenistBtn = station.gameObject;
            return order;
        }

        // The recycling bin (RecycleMenu) on its own road, its menu and the garbage truck.
        private static RecycleMenu BuildRecycling(Canvas gameCanvas)
        {
            Transform road = Obj("RecycleRoad", CanvasGame).transform;
            Transform start = Obj("TruckStart", road, -1200f, -2000f).transform;
            Transform end = Obj("TruckEnd", road, 1200f, -2000f).transform;

            Button bin = Btn("RecycleBinButton", road, null, 0f, -2000f);
            Col(bin.gameObject, 20f, 20f);
            RecycleMenu recycle = bin.gameObject.AddComponent<RecycleMenu>();
            bin.onClick.AddListener(recycle.menuac);
            recycle.mENUACANbTN = bin;
            recycle.zamanfordiscopluk = Txt("RecycleBinTimeText", bin.transform);

            GameObject menu = Panel("RecycleMenu", CanvasMenus);
            Transform m = menu.transform;
            recycle.Menusu = menu;
            recycle.coplukresmi = Add<Image>("RecycleBinImage", m);
            recycle.zamangosterge = Txt("RecycleTimeText", m);
            recycle.CurrentGarbageTxt = Txt("RecycleCurrentText", m);
            recycle.CollectedGarbageTxt = Txt("RecycleCollectedText", m);
            recycle.MoneyEarnedTxt = Txt("RecycleMoneyText", m);
            recycle.RecycleBtn = Btn("RecycleButton", m, recycle.Recycleclicked);
            recycle.CollectmoneyBtn = Btn("CollectMoneyButton", m, recycle.Collectmoney);
            Btn("RecycleCloseButton", m, () => Mm.Menukapat(menu));
            recycle.coplukresimleri = Sprites("GarbageBin", 4);

            GameObject truck = Prefab("GarbageTruck");
            truck.AddComponent<Image>();
            kamyonmovement movement = truck.AddComponent<kamyonmovement>();
            Col(truck, 100f, 40f);
            truck.AddComponent<Rigidbody2D>();
            truck.AddComponent<AudioSource>();
            movement.Myslider = Sld("TruckSlider", truck.transform, 0f, 100f);

            recycle.Myrealcanvas = gameCanvas;
            recycle.Menukonum = CanvasMenus;
            recycle.Konumkamyon = road;
            recycle.copkamyonu = truck;
            recycle.Startpos = start;
            recycle.endpos = end;
            recycle.Myscoremanager = Sm;
            recycle.Foundprefab = FoundMaterialPrefab();
            // A new game's first countdown; Gamemanager.Load replaces it from the save.
            recycle.kalanzaman = 60f;
            recycle.Starttimer = true;
            return recycle;
        }

        // The energy timer with its offline panel, the energy menu and the diamond-to-energy menu.
        private static Energytimer BuildEnergy(Transform hud)
        {
            Energytimer energy = Add<Energytimer>("EnergyTimer");
            energy.menucanvas = CanvasMenus;
            energy.zamangoster = Sm.EnergtimeText;

            // Read by index: the second Text shows the minutes away, the Button closes it.
            GameObject offline = Prefab("OfflinePanel");
            offline.AddComponent<Image>();
            Txt("OfflineTitle", offline.transform);
            Txt("OfflineMinutesText", offline.transform);
            Btn("OfflineCloseButton", offline.transform);
            energy.OfflinePaneli = offline;

            // The buildings whose daily costs are paid at midnight.
            List<Bina> buildings = new List<Bina>();
            foreach (GameObject building in new[] { CarWash, GasStation, HotelBuilding })
            {
                Bina bina = building.GetComponent<Bina>();
                if (bina != null) buildings.Add(bina);
            }
            energy.binalar = buildings.ToArray();

            GameObject energyMenu = Mm.EnergyMenu;
            GameObject toEnergy = Mm.DiamondtoEnerMenu;
            Btn("EnergyMenuDiamondButton", energyMenu.transform, () => Mm.Panelackapa(toEnergy));
            Btn("EnergyMenuCloseButton", energyMenu.transform, () => Mm.Menukapat(energyMenu));
            Btn("EnergyPlusButton", hud, Mm.EnergyYok);

            // silsonra's two buttons: write money, diamonds and level to the database now, and
            // read them back into onlyONE.
            silsonra cloud = Add<silsonra>("CloudSave");
            Btn("CloudSaveButton", hud, cloud.loadfirebsedaata);
            Btn("CloudLoadButton", hud, cloud.LoadtoUnityy);

            // Yes and no clear the yes button's listener that an amount added.
            Buymenusure sure = toEnergy.AddComponent<Buymenusure>();
            sure.myscoremanager = Sm;
            GameObject ask = Panel("DiamondToEnergySure", toEnergy.transform);
            sure.areyousure = ask;
            sure.AreyousureYesBtn = Btn("DiamondToEnergyYesButton", ask.transform, sure.Removelistener);
            Button no = Btn("DiamondToEnergyNoButton", ask.transform, sure.Removelistener);
            no.onClick.AddListener(() => ask.SetActive(false));
            foreach (int diamonds in new[] { 5, 10, 20 })
            {
                Btn("DiamondToEnergy" + diamonds + "Button", toEnergy.transform, () => sure.DiamondtoEnergy(diamonds));
            }
            Btn("DiamondToEnergyCloseButton", toEnergy.transform, () => Mm.Menukapat(toEnergy));
            return energy;
        }

        // The tutorial panel, the arrow, the game buttons it waits for, and the map panner.
        private static tutarialmanager BuildTutorial(RecycleMenu recycle, Canvas gameCanvas)
        {
            GameObject panel = Panel("TutorialMenu", CanvasMenus);
            tutarialmanager tutorial = Add<tutarialmanager>("TutorialManager");
            tutorial.TutorialMenu = panel;
            tutorial.Tuttext = Txt("TutorialText", panel.transform, "0");
            tutorial.TutnextBtn = Btn("TutorialNextButton", panel.transform, tutorial.Tutorialnext);
            tutorial.Closebtn = Btn("TutorialCloseButton", panel.transform, tutorial.Tutorialmenukapat);
            tutorial.ok = Obj("TutorialArrow", CanvasMenus);
            tutorial.ok.AddComponent<Image>();
            tutorial.okicincanvas = CanvasMenus.GetComponent<Canvas>();
            tutorial.Mycarmanager = Object.FindObjectOfType<Carmanager>();

            // Step 5: the bin hides the panel, closing the recycle menu goes on.
            tutorial.RecycBtn = recycle.mENUACANbTN;
            tutorial.Recyclemenubtn = recycle.Menusu.transform.Find("RecycleCloseButton").GetComponent<Button>();

            // The home's buttons (its own, its repair button) and the wash's (the entrance, the
            // wash menu's yes, waiting slot 2) are taken from the parts that made them, else
            // placeholders here.
            Transform targets = Obj("TutorialTargets", CanvasGame).transform;
            tutorial.evinkendibutonu = TutorialTarget(CanvasGame, "Town/Home/HomeButton", "TutorialHomePlaceholder", targets, -800f, 700f);
            tutorial.Homerepairbtn = TutorialTarget(CanvasGame, "Town/Home/HomeRepairButton", "TutorialHomeRepairPlaceholder", targets, -800f, 650f);
            tutorial.yikamaonu = TutorialTarget(CanvasGame, "Road/WashEntrance", "TutorialWashFrontPlaceholder", targets, -300f, 300f);
            tutorial.movecartoyes = TutorialTarget(Mm.yikamaMenu.transform, "WashYesButton", "TutorialWashYesPlaceholder", targets, 0f, 0f);
            tutorial.yikamaslot2 = TutorialTarget(CarWash.transform, "WashWaitSlot2", "TutorialWashSlot2Placeholder", targets, -600f, 500f);

            // The map panner: it moves MapContent so that the step's target comes to the middle.
            GameObject view = Obj("MapView", CanvasGame);
            hedefsec panner = view.AddComponent<hedefsec>();
            panner.scrollrect = view.AddComponent<ScrollRect>();
            panner.harita = Obj("MapContent", view.transform).transform;
            panner.mycanvas = gameCanvas;
            panner.mytutman = tutorial;
            Transform[] steps = { null, tutorial.yikamaonu.transform, recycle.transform, tutorial.yikamaonu.transform, tutorial.yikamaslot2.transform };
            panner.positions = new Vector2[steps.Length];
            for (int i = 1; i < steps.Length; i++)
            {
                panner.positions[i] = (Vector2)steps[i].position * (-1f / 3.226f);
            }
            tutorial.myhedefsec = panner;
            return tutorial;
        }

        // A game button the tutorial listens to: the one at path under root if it is there, else
        // a placeholder Button of that name under parent.
        private static Button TutorialTarget(Transform root, string path, string placeholder, Transform parent, float x, float y)
        {
            Transform found = root.Find(path);
            Button button = found == null ? null : found.GetComponent<Button>();
            return button != null ? button : Btn(placeholder, parent, null, x, y);
        }
    }
}
