// Scene 1: the plots with their construction (Arazi, EklenenBina), the plan shop (PlanScrolllist,
// PlanManager) with the build menu, the buildings to repair (fixablebuilding, fixmenudata) and the
// stadium's menus and prefabs (Stadium, Contractcreator, reklamingame).
// The plots lie below the road at y = -1000 and the broken buildings at y = -1200, far from every
// collider, so no car touches them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class GameScene
    {
        // The plans: the building class to add, the price and the construction time in seconds.
        private static readonly (string Name, int Price, int Seconds)[] PlanList =
        {
            ("Stadium", 2, 30), ("Lab", 1, 20), ("ConcreteFAB", 4, 60), ("PetrolFAB", 5, 90), ("MedYerlesim", 6, 120), ("Carfix", 3, 40)
        };

        // The buildings to repair, by the names that fixmenudata knows.
        private static readonly string[] Repairables = { "Home", "Deepo", "park", "LowYerlesim", "architect" };

        static void Plots()
        {
            Transform hud = CanvasMenus.Find("Hud");
            BuildMenuAndPlanShop(hud);
            GameObject[] plots = BuildPlots();
            GameObject[] repairables = BuildRepairs();
            BuildStadiumMenus();
            Gm.Binalar = Gm.Binalar.Concat(plots).Concat(repairables).ToArray();
        }

        // The build menu (Mm.BinaekleMenu) that lists the bought plans, the plan manager that adds
        // them there, and the plan shop opened from the HUD.
        private static void BuildMenuAndPlanShop(Transform hud)
        {
            GameObject buildMenu = Mm.BinaekleMenu;
            Txt("BuildMenuTitle", buildMenu.transform).text = "Build";
            Transform plans = Obj("BuildMenuPlans", buildMenu.transform).transform;
            Btn("BuildMenuCloseButton", buildMenu.transform, () => Mm.Menukapat(buildMenu));

            // A bought plan in the build menu: its label is the building's class name.
            GameObject planBuild = Prefab("PlanBuildButton");
            planBuild.AddComponent<Image>();
            AddnuildingBtn add = planBuild.AddComponent<AddnuildingBtn>();
            add.BtnAdd = planBuild.AddComponent<Button>();
            add.BtnText = Txt("PlanBuildLabel", planBuild.transform);

            PlanManager manager = Add<PlanManager>("PlanManager");
            manager.PlanPrefab = planBuild;
            manager.nereyebagli = plans;

            // A row of the plan shop: name, price and construction time.
            GameObject row = Prefab("PlanButton");
            row.AddComponent<Image>();
            PlanButton rowView = row.AddComponent<PlanButton>();
            rowView.button = row.AddComponent<Button>();
            rowView.Name = Txt("PlanNameText", row.transform);
            rowView.price = Txt("PlanPriceText", row.transform);
            rowView.Sure = Txt("PlanTimeText", row.transform);

            GameObject shop = Panel("PlanShop", CanvasMenus);
            PlanScrolllist list = shop.AddComponent<PlanScrolllist>();
            list.contentpanel = Obj("PlanList", shop.transform).transform;
            list.DecriptionText = Txt("PlanDescriptionText", shop.transform);
            list.Buybutton = Btn("PlanBuyButton", shop.transform).gameObject;
            Txt("PlanBuyLabel", list.Buybutton.transform).text = "Buy";
            list.PlanButtonPrefab = row;
            list.objelistesi = new List<obje>();
            foreach ((string name, int price, int seconds) in PlanList)
            {
                list.objelistesi.Add(new obje { itemName = name, icon = Sprite(name + "Plan"), price = price, Description = name, key = "plan" + name, Insaatsuresi = seconds });
            }
            list.ButtonListesi = new GameObject[PlanList.Length];
            Btn("PlanShopCloseButton", shop.transform, () => Mm.Menukapat(shop));
            Btn("PlanShopButton", hud, () => Mm.Panelackapa(shop));
        }

        // Three plots for sale, each with its buy menu (a new copy on each click), its button that
        // becomes the build button once bought, the construction countdown and the button of the
        // building that is put on it.
        private static GameObject[] BuildPlots()
        {
            GameObject buyMenu = Prefab("PlotBuyMenu");
            buyMenu.AddComponent<Image>();
            Transform top = Obj("ust", buyMenu.transform).transform;
            Txt("PlotBuyTitle", top).text = "Buy this plot?";
            Txt("pricetext", Obj("textpan", top).transform);
            Txt("PlotYesLabel", Btn("Yes_Btn", buyMenu.transform).transform).text = "Yes";
            Txt("PlotNoLabel", Btn("No_Btn", buyMenu.transform).transform).text = "No";

            Transform area = Obj("Plots", CanvasGame).transform;
            int[] prices = { 2, 2, 3 };
            GameObject[] plots = new GameObject[prices.Length];
            for (int i = 0; i < plots.Length; i++)
            {
                string name = "Plot" + (i + 1);
                GameObject plot = Obj(name, area, -900f + 300f * i, -1000f);
                plot.AddComponent<Image>().sprite = Sprite("Plot");
                Button buy = Btn(name + "Button", plot.transform);
                buy.GetComponent<Image>().sprite = Sprite("ForSale");
                Button building = Btn(name + "BuildingButton", plot.transform);
                building.interactable = false;
                building.GetComponent<Image>().enabled = false;
                Text countdown = Txt(name + "TimeText", plot.transform);

                Arazi arazi = plot.AddComponent<Arazi>();
                arazi.AraziBtn = buy.gameObject;
                arazi.AraziID = i;
                arazi.Arazilevel = -1;
                arazi.Arazidegeri = prices[i];
                arazi.Build = Sprite("Build");
                arazi.Mycanvas = CanvasMenus.GetComponent<Canvas>();
                arazi.Menuprefab = buyMenu;
                arazi.MenuBuildinekleprefab = Mm.BinaekleMenu;

                EklenenBina construction = plot.AddComponent<EklenenBina>();
                construction.Construction = Sprite("Construction");
                construction.Zamangosterge = countdown.gameObject;
                construction.Binabuttonu = building;
                construction.Binabuybutton = buy.gameObject;
                plots[i] = plot;
            }
            return plots;
        }

        // The repair menu (Mm.Fixmenu with fixmenudata and Mm.FixBtn) and the five broken
        // buildings, each with its repair button, its own button and menu once repaired.
        private static GameObject[] BuildRepairs()
        {
            GameObject fixMenu = Mm.Fixmenu;
            Transform f = fixMenu.transform;
            fixmenudata data = fixMenu.AddComponent<fixmenudata>();
            data.myscoremanager = Sm;
            data.mymenumanager = Mm;
            data.info = Txt("FixInfoText", f);
            // Per material: what the repair needs, then what is missing (a tick once covered).
            Text[] need = new Text[5], missing = new Text[5];
            string[] order = { "Iron", "Wood", "Glass", "Bricks", "Concrete" };
            for (int i = 0; i < order.Length; i++)
            {
                need[i] = Txt("Fix" + order[i] + "Text", f);
                missing[i] = Txt("Fix" + order[i] + "MissingText", f);
            }
            data.ironText = need[0];
            data.woodText = need[1];
            data.glassText = need[2];
            data.bricksText = need[3];
            data.concreteText = need[4];
            data.ironTextneed = missing[0];
            data.woodTextneed = missing[1];
            data.glassTextneed = missing[2];
            data.bricksTextneed = missing[3];
            data.concreteTextneed = missing[4];
            data.neededleveltext = Txt("FixLevelText", f);
            // The fix button takes the materials and closes the menu; the building's repair is the
            // listener that Menumanager.Fixmenuac adds.
            Button fix = Btn("FixButton", f, data.Binafixpressed);
            fix.onClick.AddListener(Mm.FixMenuKapa);
            Txt("FixLabel", fix.transform).text = "Fix";
            data.FixmenufixBtn = fix;
            Mm.FixBtn = fix.gameObject;
            Btn("FixCloseButton", f, Mm.FixMenuKapa);

            Transform town = Obj("Town", CanvasGame).transform;
            GameObject[] buildings = new GameObject[Repairables.Length];
            string[] infoKeys = { "infohome", "infodepo", "infopark", "infolowyer", "infoarch" };
            for (int i = 0; i < Repairables.Length; i++)
            {
                string name = Repairables[i];
                GameObject building = Obj(name, town, -900f + 300f * i, -1200f);
                Image picture = building.AddComponent<Image>();
                GameObject menu = Panel(name + "Menu", CanvasMenus);
                Txt(name + "MenuTitle", menu.transform, infoKeys[i]);
                Btn(name + "MenuCloseButton", menu.transform, () => Mm.Menukapat(menu));

                fixablebuilding fixable = building.AddComponent<fixablebuilding>();
                fixable.binaresmi = picture;
                fixable.binasprites = new[] { Sprite(name + "Broken"), Sprite(name) };
                fixable.binaninmenusu = menu;
                fixable.binabuttonu = Btn(name + "Button", building.transform, fixable.Menusunuac);
                fixable.Fixbbtn = Btn(name + "RepairButton", building.transform, () => data.Hangibinaninfixi(building)).gameObject;
                fixable.Menuicindefixbtn = fix;
                buildings[i] = building;
            }
            return buildings;
        }

        // The stadium's resources (its menu and the activity popup), the contract offer with its
        // slot, and the ad menu (Mm.ReklamMenu) with its ad slots. Made while the scene is built,
        // so the menus' buttons keep their inspector listeners in every copy.
        private static void BuildStadiumMenus()
        {
            GameObject activity = Prefab("Activitelaunched");
            activity.AddComponent<Image>();
            activity.AddComponent<DestroyafterAnim>().myanimator = Anim(activity, 2f);
            Txt("ActivityLaunchedText", activity.transform).text = "Activity launched";
            StandIns.Host.Resource("Prefabs/Activitelaunched", activity);

            GameObject slot = Prefab("ContractSlot");
            slot.AddComponent<Image>();
            Contract contract = slot.AddComponent<Contract>();
            contract.Contrackfirmasi = Txt("ContractTeamText", slot.transform);
            contract.Contractparasi = Txt("ContractFeeText", slot.transform);
            contract.Contractzamani = Txt("ContractTimeText", slot.transform);
            contract.Contracttekrari = Txt("ContractRepeatsText", slot.transform);
            contract.ContractButton = Btn("ContractAcceptButton", slot.transform);

            GameObject offer = Prefab("ContractOffer");
            offer.AddComponent<Image>();
            Contractcreator creator = offer.AddComponent<Contractcreator>();
            creator.eklenecekbolum = Obj("ContractSlots", offer.transform);
            creator.ContractSlot = slot;
            creator.Takimcesitleri = new List<string> { "VolleyBall Team", "Soccer Team", "Cricet Team", "American Football Team", "NBA Team" };
            Btn("ContractOfferCloseButton", offer.transform, creator.Menuyukapa);

            GameObject menu = Prefab("StadiumMenu");
            menu.AddComponent<Image>();
            StadiumMenu view = menu.AddComponent<StadiumMenu>();
            Transform m = menu.transform;
            view.StadLEvelTxt = Txt("StadiumLevelText", m);
            view.StadKapasiteText = Txt("StadiumCapacityText", m);
            view.Contractfirmasi = Txt("StadiumContractTeamText", m);
            view.Contractremaining = Txt("StadiumContractTimeText", m);
            view.periodslider = Sld("StadiumActivitySlider", m);
            view.Gelenseyirci = Txt("StadiumAudienceText", m);
            view.AdName = Txt("StadiumAdNameText", m);
            view.reklamresmi = Add<Image>("StadiumAdImage", m);
            view.TimerText = Txt("StadiumAdTimeText", m);
            view.offerMenu = offer;
            view.contractiste = Btn("StadiumContractButton", m, view.ContractMenusuac);
            view.reklamiste = Btn("StadiumAdButton", m, view.Reklammenusuac);
            Btn("StadiumCloseButton", m, view.Menusyusil);
            StandIns.Host.Resource("Prefabs/StadiumMenu", menu);

            GameObject adSlot = Prefab("AdSlot");
            adSlot.AddComponent<Image>();
            ReklamSlot adView = adSlot.AddComponent<ReklamSlot>();
            adView.Mybutton = adSlot.AddComponent<Button>();
            adView.logo = Add<Image>("AdSlotLogo", adSlot.transform);
            adView.ReklamName = Txt("AdSlotName", adSlot.transform);
            adView.Reklamteklifi = Txt("AdSlotOffer", adSlot.transform);
            adView.Reklamzamani = Txt("AdSlotTime", adSlot.transform);
            adView.Reklamtekrari = Txt("AdSlotRepeats", adSlot.transform);
            adView.Reklamseyircisayisi = Txt("AdSlotAudience", adSlot.transform);

            GameObject adMenu = Mm.ReklamMenu;
            reklamingame ads = adMenu.AddComponent<reklamingame>();
            ads.Konum = Obj("AdSlots", adMenu.transform).transform;
            ads.Reklamslotu = adSlot;
            ads.Reklamlar = new List<reklamingame.Reklam>
            {
                new reklamingame.Reklam { Reklamlogo = Sprite("ColaLogo"), Reklamname = "Cola", Reklamoffer = 500, Reklamsuresi = 30, Reklamminseyirci = 1000, Reklamtekrarsayisi = 2, reklamID = 0 },
                new reklamingame.Reklam { Reklamlogo = Sprite("TyresLogo"), Reklamname = "Tyres", Reklamoffer = 800, Reklamsuresi = 60, Reklamminseyirci = 3000, Reklamtekrarsayisi = 3, reklamID = 1 },
                new reklamingame.Reklam { Reklamlogo = Sprite("BankLogo"), Reklamname = "Bank", Reklamoffer = 1500, Reklamsuresi = 120, Reklamminseyirci = 5000, Reklamtekrarsayisi = 4, reklamID = 2 }
            };
            Btn("AdMenuCloseButton", adMenu.transform, () => Mm.Menukapat(adMenu));
        }
    }
}
