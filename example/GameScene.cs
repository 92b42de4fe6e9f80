// Scene 1, the game scene, as the Unity editor would hold it. This part lays out the canvases, the
// managers and the twelve menus; each GameScene.*.cs part adds its buildings and their menus.
// Every container sits at (0, 0) without rotation, so a local position is also a world position.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class GameScene
    {
        public static Transform CanvasGame;
        public static Transform CanvasMenus;
        public static Gamemanager Gm;
        public static Scoremanager Sm;
        public static Menumanager Mm;
        public static GameObject[] Stops;
        public static GameObject Exit;
        public static GameObject CarWash;
        public static GameObject GasStation;
        public static GameObject HotelBuilding;

        public static void Create()
        {
            CanvasGame = Obj("CanvasGame").transform;
            CanvasGame.gameObject.AddComponent<Canvas>();
            CanvasMenus = Obj("CanvasMenus").transform;
            CanvasMenus.gameObject.AddComponent<Canvas>();

            // Gamemanager first: its Start (Load) runs before the components whose fields it sets.
            Gm = Add<Gamemanager>("Gamemanager");

            // The road: the car spawn, the stops Duraklar[1..8] and the exit; the parts place them.
            Transform road = Obj("Road", CanvasGame).transform;
            Stops = new GameObject[9];
            for (int i = 0; i < Stops.Length; i++)
            {
                Stops[i] = Obj("Stop" + i, road, -1000f + 200f * i, 0f);
            }
            Exit = Obj("Exit", road, 1000f, 0f);

            // The buildings' own objects; the gas station's slot holder starts before Scoremanager.
            Transform buildings = Obj("Buildings", CanvasGame).transform;
            CarWash = Obj("CarWash", buildings);
            GasStation = Obj("GasStation", buildings);
            GasStation.AddComponent<Bina>().Binaname = "Gas Station";
            GasStation.AddComponent<istasyonslots>();
            HotelBuilding = Obj("Hotel", buildings);
            HotelBuilding.AddComponent<Bina>().Binaname = "Hotel";

            Sm = Add<Scoremanager>("Scoremanager");
            // The hotel's rooms open by the level that Scoremanager's Start reads from the cloud.
            HotelBuilding.AddComponent<istasyonslots>();
            Transform hud = Obj("Hud", CanvasMenus).transform;
            Sm.canvas = CanvasMenus.gameObject;
            Sm.istasyon = GasStation;
            Sm.hotel = HotelBuilding;
            Sm.Myistasyonslots = GasStation.GetComponent<istasyonslots>();
            Sm.MyHotelistasyonslots = HotelBuilding.GetComponent<istasyonslots>();
            Sm.MoneyText = Txt("MoneyText", hud);
            Sm.Moneyanimator = Anim(Sm.MoneyText.gameObject);
            Sm.DiamondsText = Txt("DiamondsText", hud);
            Sm.EnergyText = Txt("EnergyText", hud);
            Sm.Energyanimator = Anim(Sm.EnergyText.gameObject);
            Sm.EnergtimeText = Txt("EnergyTimeText", hud);
            Sm.Energyslider = Sld("EnergySlider", hud);
            Sm.PlayerlevelTxt = Txt("LevelText", hud);
            Sm.Playerexperienceslider = Sld("ExperienceSlider", hud);
            Sm.irontext = Txt("IronText", hud);
            Sm.glasstext = Txt("GlassText", hud);
            Sm.woodtext = Txt("WoodText", hud);
            Sm.concretetext = Txt("ConcreteText", hud);
            Sm.brickstext = Txt("BricksText", hud);
            Sm.NotenoughDiamond = Panel("NotEnoughDiamond", CanvasMenus);
            Sm.notenoughspacekonumu = CanvasMenus;
            GameObject popup = Prefab("LevelPopup");
            MenuPOPscript pop = popup.AddComponent<MenuPOPscript>();
            pop.myanimator = Anim(popup, 2f);
            pop.unlocked = Txt("UnlockedText", popup.transform);
            Sm.popupmenu = popup;

            Mm = Add<Menumanager>("Menu_Menager");
            Mm.canvasmenus = CanvasMenus.GetComponent<Canvas>();
            Mm.myuyegiris = Object.FindObjectOfType<uyegiris>();
            Mm.menuler = new GameObject[12];
            Mm.EnergyMenu = Panel("EnergyMenu", CanvasMenus);
            Mm.yikamaMenu = Panel("WashMenu", CanvasMenus);
            Mm.istasyonMenu = Panel("FuelMenu", CanvasMenus);
            Mm.exitMenu = Panel("ExitMenu", CanvasMenus);
            Mm.BuyMenu = Panel("Buymenu", CanvasMenus);
            Mm.DiamondtoEnerMenu = Panel("DiamondToEnergyMenu", CanvasMenus);
            Mm.Fixmenu = Panel("FixMenu", CanvasMenus);
            Mm.BuyBinamenu = Panel("BuyBuildingMenu", CanvasMenus);
            Mm.HotelMenu = Panel("ReceptionMenu", CanvasMenus);
            Mm.BuyMalzemeMenu = Panel("OrderMenu", CanvasMenus);
            Mm.BinaekleMenu = Panel("BuildMenu", CanvasMenus);
            Mm.ReklamMenu = Panel("AdMenu", CanvasMenus);
            Mm.Buyslidingmenus = new[] { Panel("BuyPage0", Mm.BuyMenu.transform, true), Panel("BuyPage1", Mm.BuyMenu.transform) };
            Mm.Inventorymenu = Panel("InventoryMenu", CanvasMenus, true);
            Mm.inventanimator = Anim(Mm.Inventorymenu);

            // The exit menu: close, quit and the volume slider, in that order.
            Btn("CloseButton", Mm.exitMenu.transform);
            Btn("QuitGameButton", Mm.exitMenu.transform);
            Sld("ExitVolumeSlider", Mm.exitMenu.transform, -80f, 0f);
            Btn("ExitButton", hud, Mm.ExitgameMEnu);

            // The parts, in the order their scripts need.
            Traffic();
            Stations();
            Plots();
            Economy();
            Extras();
        }
    }

    // The resources the player's build holds: the popup prefabs and the sound clips by name.
    public static class GameResources
    {
        public static void Register()
        {
            GameObject popup = Prefab("Popup");
            PopupText text = popup.AddComponent<PopupText>();
            text.myanimator = Anim(popup, 1f);
            Txt("PopupLabel", popup.transform);
            StandIns.Host.Resource("Prefabs/Popup", popup);

            GameObject notEnough = Prefab("Notenough");
            NotEnough message = notEnough.AddComponent<NotEnough>();
            message.myanimator = Anim(notEnough, 1.5f);
            Txt("NotenoughLabel", notEnough.transform);
            StandIns.Host.Resource("Prefabs/Notenough", notEnough);

            foreach (string clip in new[] { "MenuKapa", "MenuAc", "Korna", "WheelPrice", "WheelTurning", "Attention", "CarkSesi", "MateryalBonus", "GeriDonusum", "CashOut", "Reception", "Yok", "Upgraded" })
            {
                StandIns.Host.Resource(clip, new AudioClip { name = clip });
            }
        }
    }
}
