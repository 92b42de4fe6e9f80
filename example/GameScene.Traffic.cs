// Scene 1: traffic and the car wash.
// The road runs along y = 0 from the spawn Stops[0] (-1000, 0) to the Exit (1000, 0); the
// stations' stops Stops[5..8] lie on it. The wash lane lies off the road at y = 300 so that fuel
// and hotel cars never touch its triggers: Stops[1] turns a wash car into the lane (Hedefgoster),
// Stops[2] and Stops[3] are the queue (yikamaonuwaitslot, back to front), Stops[4] is the entrance
// (the front of the queue, with Menuilegonder and its Button). The wash itself (the platform), the
// two waiting slots and the point where a washed car leaves lie at y = 500, off every car's path,
// because the platform and the slots react to any car that touches them.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class GameScene
    {
        static void Traffic()
        {
            Transform cars = Obj("Cars", CanvasGame).transform;

            // The road: spawn, the wash lane and the exit (Stops[5..8] stay where they are).
            Stops[0].name = "CarSpawn";
            Stops[0].transform.localPosition = new Vector3(-1000f, 0f);
            Exit.transform.localPosition = new Vector3(1000f, 0f);
            Col(Exit, 40f, 200f);
            Exit.AddComponent<Destroyontrigger>();

            GameObject turn = Stops[1];
            turn.name = "WashTurn";
            turn.transform.localPosition = new Vector3(-800f, 300f);
            Col(turn, 20f, 20f);
            turn.AddComponent<Hedefgoster>().Bina = CarWash;

            // The queue, back to front; the gap to the entrance is the shorter one, so a car moving
            // up from the middle reaches the entrance before the car behind reaches the middle.
            GameObject back = Stops[2];
            back.name = "WashQueueBack";
            back.transform.localPosition = new Vector3(-650f, 300f);
            Col(back, 20f, 20f);
            yikamaonuwaitslot backSlot = back.AddComponent<yikamaonuwaitslot>();

            GameObject middle = Stops[3];
            middle.name = "WashQueueMiddle";
            middle.transform.localPosition = new Vector3(-450f, 300f);
            Col(middle, 20f, 20f);
            yikamaonuwaitslot middleSlot = middle.AddComponent<yikamaonuwaitslot>();

            GameObject entrance = Stops[4];
            entrance.name = "WashEntrance";
            entrance.transform.localPosition = new Vector3(-300f, 300f);
            Col(entrance, 20f, 20f);
            yikamaonuwaitslot frontSlot = entrance.AddComponent<yikamaonuwaitslot>();
            entrance.AddComponent<Image>();
            Button entranceButton = entrance.AddComponent<Button>();
            entranceButton.enabled = false;
            Menuilegonder sender = entrance.AddComponent<Menuilegonder>();
            entranceButton.onClick.AddListener(sender.Yikamamenuac);
            sender.timertext = Txt("WashTimerText", entrance.transform);

            backSlot.Ondekislot = middle;
            middleSlot.Arkadakislot = back;
            middleSlot.Ondekislot = entrance;
            frontSlot.Arkadakislot = middle;

            // The car wash building: Bina, Carwash and the wash progress on its root.
            Bina bina = CarWash.AddComponent<Bina>();
            bina.Binaname = "Car Wash";
            bina.Binadegeri = 1000f;
            bina.Binakiradegeri = 200f;
            bina.DailycostBUY = 20;
            bina.DailycostRent = 10;
            bina.Resim = Sprite("CarWashPicture");
            Button buildingButton = Btn("CarWashButton", CarWash.transform, null, -450f, 650f);
            bina.BinaButton = buildingButton;

            GameObject platform = Obj("WashPlatform", CarWash.transform, -300f, 500f);
            platform.AddComponent<Image>();
            Button platformButton = platform.AddComponent<Button>();
            platformButton.enabled = false;
            Col(platform, 60f, 40f);
            GameObject slot1 = Obj("WashWaitSlot1", CarWash.transform, -450f, 500f);
            Col(slot1, 40f, 40f);
            slot1.AddComponent<yikamawaitslot>();
            GameObject slot2 = Obj("WashWaitSlot2", CarWash.transform, -600f, 500f);
            Col(slot2, 40f, 40f);
            slot2.AddComponent<yikamawaitslot>();
            GameObject washOut = Obj("WashOut", CarWash.transform, -100f, 500f);
            bina.Slotlar = new[] { platform, slot1, slot2 };

            GameObject washAnimation = Obj("WashAnimation", CarWash.transform, -300f, 500f);
            bina.MyAnimator = Anim(washAnimation);
            washAnimation.AddComponent<yikaanim>().mybina = bina;

            Yikamaninyuzdesi progress = CarWash.AddComponent<Yikamaninyuzdesi>();
            progress.Slider = Sld("WashProgressSlider", CarWash.transform, 0f, 100f);
            progress.yikamaslideric = Sld("WashInnerSlider", progress.Slider.transform, 0f, 100f);

            Carwash carwash = CarWash.AddComponent<Carwash>();
            carwash.menukonumu = CanvasMenus;
            carwash.BinaButton = buildingButton;
            carwash.CarwashMenu = CarwashMenuPrefab();
            carwash.ucret = 14;
            carwash.Myscoremanager = Sm;

            // The platform: a car on it lights it up; a click pays the tip and takes the next car.
            Menusuztasi finish = platform.AddComponent<Menusuztasi>();
            platformButton.onClick.AddListener(finish.Addpointsandmoveto);
            finish.Menukonumu = CanvasMenus;
            finish.Foundprefab = FoundMaterialPrefab();
            finish.hedef = washOut.transform;
            finish.platform = platform.transform;
            finish.Aracatamayeri = cars;
            finish.Attentionimage = Panel("WashAttention", platform.transform);
            finish.myscoremager = Sm;
            finish.Bina = CarWash;

            // The entrance's menu: Mm.yikamaMenu with its title, cost, yes and no.
            sender.Menuyikama = Mm.yikamaMenu;
            sender.Bina = CarWash;
            sender.Mybina = bina;
            sender.Menumanager = Mm;
            sender.gidecegiyer = platform.transform;
            sender.Myscoremanager = Sm;
            Transform washMenu = Mm.yikamaMenu.transform;
            Txt("WashMenuTitle", washMenu, "carwash");
            Txt("WashEnergyText", washMenu).text = "-5";
            Txt("WashYesText", Btn("WashYesButton", washMenu, sender.Yikamayesmove).transform).text = "Yes";
            Txt("WashNoText", Btn("WashNoButton", washMenu, sender.Yikamanomove).transform).text = "No";

            // The car manager: three car types (wash, fuel, hotel guest) and the road.
            Carmanager manager = Add<Carmanager>("Carmanager");
            manager.canvasofbina = CarWash.transform;
            manager.araclariatamayeri = cars;
            manager.canvasofgame = CanvasGame;
            manager.Aracmodelleri = Sprites("CarModel", 3);
            manager.AracMasklari = Sprites("CarMask", 3);
            manager.araclar = new[] { CarPrefab("WashCar"), CarPrefab("FuelCar"), CarPrefab("GuestCar") };
            manager.Duraklar = Stops;
            manager.sondurak = Exit;
            manager.checkslot = backSlot;
            manager.Binayikama = CarWash;
            manager.yikamaplatform = platform.transform;

            Gm.Mycarmanager = manager;
            Gm.Mymenuilegonder = sender;
            Gm.Binalar = new GameObject[] { CarWash, GasStation, HotelBuilding };
        }

        // A car: its model Image, then the mask and the colour as children (in that order: the wash
        // lightens the third Image of the car), a trigger box and a body. It moves hiz per frame,
        // so 15 crosses the 2000 of the road in about 4.5 s at 30 frames a second.
        static GameObject CarPrefab(string name)
        {
            GameObject car = Prefab(name);
            car.AddComponent<Image>();
            hareket move = car.AddComponent<hareket>();
            move.AracMask = Add<Image>(name + "Mask", car.transform);
            move.colorimage = Add<Image>(name + "Color", car.transform);
            move.duraklar = new GameObject[5];
            move.hiz = 15f;
            Col(car, 60f, 30f);
            car.AddComponent<Rigidbody2D>();
            return car;
        }

        // The owned or rented car wash's menu: cars washed, price, earned, daily cost and profit.
        static GameObject CarwashMenuPrefab()
        {
            GameObject menu = Prefab("CarwashMenu");
            menu.AddComponent<Image>();
            Carwashmenu fields = menu.AddComponent<Carwashmenu>();
            Txt("CarwashMenuTitle", menu.transform, "carwash");
            fields.CarwashedTxt = Txt("CarsWashedText", menu.transform);
            fields.PriceTxt = Txt("WashPriceText", menu.transform);
            fields.EarnedTxt = Txt("WashEarnedText", menu.transform);
            fields.DailycostTxt = Txt("WashDailyCostText", menu.transform);
            fields.DailyprofitTxt = Txt("WashDailyProfitText", menu.transform);
            fields.CloseBtn = Btn("CarwashMenuCloseButton", menu.transform);
            return menu;
        }
    }
}
