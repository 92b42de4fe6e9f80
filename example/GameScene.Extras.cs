// Scene 1: the prize wheel with the daily free spin, the diamond shop and the rewarded ad, the
// game menus' buttons, pinch zoom, and the popups that open once or go away by themselves.
// The wheel menu's body and pointer sit far off the map at (4000, 4000), so that their colliders
// meet only each other.
using System;
using CompleteProject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class GameScene
    {
        static void Extras()
        {
            Transform hud = CanvasMenus.Find("Hud");
            BuildWheel(hud);
            BuildShop(hud);
            BuildNotices();
            CanvasGame.gameObject.AddComponent<Pinchzoom>().canvas = CanvasGame.GetComponent<Canvas>();
        }

        // The wheel button (Wheel) and the daily free spin (DailyReward) on the HUD; the menu is a
        // prefab that the button instantiates on CanvasMenus.
        private static void BuildWheel(Transform hud)
        {
            Button open = Btn("WheelButton", hud);
            Wheel wheel = open.gameObject.AddComponent<Wheel>();
            open.onClick.AddListener(wheel.Menuacolustur);
            wheel.Menukonum = CanvasMenus;
            DailyReward daily = Add<DailyReward>("DailyReward", hud);
            daily.timetext = Txt("DailyRewardTimeText", daily.transform);
            wheel.mydailyreward = daily;

            GameObject menu = Prefab("WheelMenu");
            menu.AddComponent<Image>();
            WheelMenu view = menu.AddComponent<WheelMenu>();
            Transform m = menu.transform;
            view.freespin = Btn("FreeSpinButton", m, view.Freespinclicked);
            view.diamondspin = Btn("DiamondSpinButton", m, view.Diamondspinclicked);
            view.Getreward = Btn("GetRewardButton", m, view.Getrewardclicked);
            view.butonExit = Btn("WheelCloseButton", m, view.Exitbtn);
            view.Rewardimage = Add<Image>("WheelRewardImage", m);
            view.supriz = Sprite("WheelSurprise");
            view.Rewardsprites = Sprites("WheelPrize", 8);
            view.remainingtime = Txt("WheelTimeText", m);

            // The body turns on its hinge with the segments "1" to "8" on it, "1" under the pointer
            // at first and the others every 45 degrees anticlockwise. Each box is as wide as its
            // slice where the pointer is, so one segment always lies under the pointer.
            GameObject body = Obj("WheelBody", m, 4000f, 4000f);
            body.AddComponent<Image>();
            body.AddComponent<Rigidbody2D>();
            view.Tekerlekhinge = body.AddComponent<HingeJoint2D>();
            for (int i = 0; i < 8; i++)
            {
                double angle = (90.0 + 45.0 * i) * Math.PI / 180.0;
                Col(Obj((i + 1).ToString(), body.transform, 100f * (float)Math.Cos(angle), 100f * (float)Math.Sin(angle)), 76f, 40f);
            }
            GameObject pointer = Obj("WheelPointer", m, 4000f, 4100f);
            pointer.AddComponent<Image>();
            Col(pointer, 2f, 2f);
            view.mytriggerreward = pointer.AddComponent<TriggerReward>();
            wheel.wheelmenu = menu;
        }

        // The shop (Mm.BuyMenu, "Buymenu") with its two sliding pages: the diamond packs of the
        // Purchaser on the stand-in store, and a free diamond for a rewarded ad (watchAD).
        private static void BuildShop(Transform hud)
        {
            GameObject shop = Mm.BuyMenu;
            Btn("ShopButton", hud, () => Mm.Panelackapa(shop));
            Btn("ShopCloseButton", shop.transform, () => Mm.Panelackapa(shop));
            Btn("ShopPacksTab", shop.transform, () => Mm.BuyDiamond(0));
            Btn("ShopFreeTab", shop.transform, () => Mm.BuyDiamond(1));

            // The price the stand-in store gives every product, unless a test gave one.
            if (string.IsNullOrEmpty(StandInStore.Price)) StandInStore.Price = "0.99 $";
            Purchaser purchaser = Add<Purchaser>("Purchaser");
            purchaser.myscoremanager = Sm;
            Transform packs = Mm.Buyslidingmenus[0].transform;
            purchaser.pricefor8dia = Pack(packs, 8, purchaser.Buy8dia);
            purchaser.pricefor20dia = Pack(packs, 20, purchaser.Buy20Dia);
            purchaser.pricefor50dia = Pack(packs, 50, purchaser.Buy50dia);
            purchaser.pricefor100dia = Pack(packs, 100, purchaser.Buy100dia);
            purchaser.pricefor200dia = Pack(packs, 200, purchaser.Buy200dia);
            purchaser.pricefor1000dia = Pack(packs, 1000, purchaser.Buy1000dia);
            Btn("RestorePurchasesButton", packs, purchaser.RestorePurchases);

            watchAD ad = Add<watchAD>("RewardedAd");
            ad.myscoremanager = Sm;
            Btn("WatchAdButton", Mm.Buyslidingmenus[1].transform, ad.ShowAD);
        }

        private static Text Pack(Transform page, int diamonds, UnityAction buy)
        {
            Button button = Btn("Buy" + diamonds + "DiamondsButton", page, buy);
            return Txt("Price" + diamonds + "DiamondsText", button.transform);
        }

        // A building still under construction, whose popup opens once and goes after its clip or
        // a click; and an area to inspect, which needs a lab (Scoremanager.Lablevel).
        private static void BuildNotices()
        {
            GameObject site = Obj("UnderConstruction", CanvasGame, 600f, 700f);
            Underconstruction construction = site.AddComponent<Underconstruction>();
            Btn("UnderConstructionButton", site.transform, construction.UnderconstMenu);
            construction.Menukonum = CanvasMenus;
            GameObject popup = ClosablePrefab("UnderConstructionMenu");
            popup.AddComponent<DestroyafterAnim>().myanimator = Anim(popup, 3f);
            construction.ConstructionMenu = popup;

            GameObject area = Obj("InspectArea", CanvasGame, 700f, 700f);
            inspectarea inspect = area.AddComponent<inspectarea>();
            inspect.InspectBut = Btn("InspectButton", area.transform).gameObject;
            inspect.Menukonumu = CanvasMenus;
            inspect.NoLabmenu = ClosablePrefab("NoLabMenu");
            inspect.InspectMenuprefab = ClosablePrefab("InspectMenu");
        }

        // A popup prefab whose close button destroys it (DestroyonClick).
        private static GameObject ClosablePrefab(string name)
        {
            GameObject popup = Prefab(name);
            popup.AddComponent<Image>();
            Btn(name + "CloseButton", popup.transform, popup.AddComponent<DestroyonClick>().Destroy);
            return popup;
        }
    }
}
