// Scene 1: the gas station and the hotel.
// The fuel entrance Stops[5] lies on the road at (300, 0); a served car is put on Stops[6]
// (450, 0) and drives on to the exit. The hotel reception Stops[7] lies at (650, 0), a guest
// leaves from Stops[8] (850, 0). A pump slot or a room takes any car that touches it, so they lie
// below the road, off every car's path (cars leaving the wash lane cross the area above the road
// to the exit): the eight pump slots at y = -200 and -350 around their four pumps (x = 150..600),
// the six rooms at y = -550 and -700 (x = 500..800).
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class GameScene
    {
        static void Stations()
        {
            // A found material that a served car may leave.
            GameObject found = FoundMaterialPrefab();

            // The gas station: the building's button and values on its Bina.
            Transform gas = GasStation.transform;
            Bina gasBina = GasStation.GetComponent<Bina>();
            Button gasButton = Btn("GasStationButton", gas, null, 375f, -450f);
            gasBina.BinaButton = gasButton;
            gasBina.Binadegeri = 5000f;
            gasBina.Binakiradegeri = 1000f;
            gasBina.DailycostBUY = 50;
            gasBina.DailycostRent = 25;
            gasBina.Resim = Sprite("GasStationPicture");

            BenzinIstasyonu station = GasStation.AddComponent<BenzinIstasyonu>();
            station.BinaButton = gasButton;
            station.menukonumu = CanvasMenus;
            station.Tankcapacity = 5000;
            station.Aktifslotsayisi = 2;
            station.dailycost = 50f;
            station.Myscoremanager = Sm;
            station.Tankslider = Sld("GasTankSlider", gas, 0f, 100f);

            // The station's menu (a new copy on each open) and the fuel order inside it; the
            // station adds every listener at run time.
            GameObject gasMenu = Prefab("GasStationMenu");
            gasMenu.AddComponent<Image>();
            GasstationMenu gasFields = gasMenu.AddComponent<GasstationMenu>();
            Transform g = gasMenu.transform;
            gasFields.TankCapacity = Txt("TankCapacityText", g);
            gasFields.TankCurrent = Txt("TankCurrentText", g);
            gasFields.Tankslider = Sld("GasMenuTankSlider", g, 0f, 100f);
            gasFields.Dailycost = Txt("GasDailyCostText", g);
            gasFields.Dailyincome = Txt("GasDailyIncomeText", g);
            gasFields.SlotsayisiTxt = Txt("PumpSlotCountText", g);
            gasFields.Buyprice = Txt("GasBuyPriceText", g);
            gasFields.BuyBtn = Btn("GasBuyStationButton", g);
            gasFields.Addcapacitybutton = Btn("AddTankCapacityButton", g);
            gasFields.Addslotpaneli = Obj("AddPumpSlotsPanel", g);
            gasFields.Addslotpaneli.AddComponent<Image>();
            gasFields.Addslotsbutton = Btn("AddPumpSlotsButton", gasFields.Addslotpaneli.transform);
            gasFields.MenuFuelBuy = Btn("BuyFuelButton", g);
            gasFields.closebutton = Btn("GasMenuCloseButton", g);
            station.GasstationMenu = gasMenu;

            GameObject fuelBuy = Prefab("FuelBuyMenu");
            fuelBuy.AddComponent<Image>();
            FuelBuy fuelFields = fuelBuy.AddComponent<FuelBuy>();
            fuelFields.FuelTextenter = Add<InputField>("FuelAmountInput", fuelBuy.transform);
            fuelFields.InputOK = Btn("FuelBuyOkButton", fuelBuy.transform);
            station.FuelBuymenu = fuelBuy;

            // Four pumps, hidden until the station is used; pump p serves slots 2p and 2p + 1.
            // A slot is clicked once the car in it is full (BenzinSlot enables its Button then).
            station.pompas = new GameObject[4];
            GameObject[] pumpSlots = new GameObject[8];
            for (int p = 0; p < 4; p++)
            {
                float x = 150f + 150f * p;
                GameObject pump = Obj("Pump" + p, gas, x, -275f);
                pump.AddComponent<Image>();
                pump.SetActive(false);
                station.pompas[p] = pump;
                for (int k = 0; k < 2; k++)
                {
                    int i = 2 * p + k;
                    Button slotButton = Btn("PumpSlot" + i, gas, null, x, k == 0 ? -200f : -350f);
                    slotButton.enabled = false;
                    GameObject slot = slotButton.gameObject;
                    BenzinSlot pumpSlot = slot.AddComponent<BenzinSlot>();
                    slotButton.onClick.AddListener(pumpSlot.Addpointsandmove);
                    Col(slot, 20f, 20f);
                    pumpSlot.Hedef = slot.transform;
                    pumpSlot.Benzinslider = Sld("PumpSlider" + i, slot.transform, 0f, 100f);
                    pumpSlot.Attentionimage = Panel("PumpAttention" + i, slot.transform);
                    pumpSlot.Dokmeimage = Panel("PumpPouring" + i, slot.transform, true);
                    pumpSlot.Menukonumu = CanvasMenus;
                    pumpSlot.Foundprefab = found;
                    pumpSlot.myscoremager = Sm;
                    pumpSlot.baglioldugubina = gasBina;
                    pumpSlot.Mybenzinistasyonu = station;
                    pumpSlots[i] = slot;
                }
            }
            GasStation.GetComponent<istasyonslots>().Slots = pumpSlots;

            // The fuel entrance: a fuel car stops on it; its Button (enabled by the car) opens the
            // fuel menu, whose yes and no send the car to a pump slot or away.
            GameObject fuelStop = Stops[5];
            fuelStop.name = "FuelEntrance";
            fuelStop.transform.localPosition = new Vector3(300f, 0f);
            fuelStop.AddComponent<Image>();
            Button fuelStopButton = fuelStop.AddComponent<Button>();
            fuelStopButton.enabled = false;
            istasyonmenulugonder fuelEntrance = fuelStop.AddComponent<istasyonmenulugonder>();
            fuelStopButton.onClick.AddListener(fuelEntrance.Checkslotsarefree);
            Col(fuelStop, 20f, 20f);
            fuelEntrance.istasyon = GasStation.GetComponent<istasyonslots>();
            fuelEntrance.Hedef = pumpSlots[0].transform;
            fuelEntrance.Bina = GasStation;
            fuelEntrance.İstasyonmenu = Mm.istasyonMenu;
            fuelEntrance.myscoremanager = Sm;
            fuelEntrance.Mymenumanager = Mm;
            fuelEntrance.MyBenzinistasyonu = station;
            fuelEntrance.timertext = Txt("FuelTimerText", fuelStop.transform);
            Transform fuelMenu = Mm.istasyonMenu.transform;
            fuelEntrance.nekadarltText = Txt("FuelLitresText", fuelMenu);
            Txt("FuelYesText", Btn("FuelYesButton", fuelMenu, fuelEntrance.istasyonyesmove).transform).text = "Yes";
            Txt("FuelNoText", Btn("FuelNoButton", fuelMenu, fuelEntrance.istasyonnomove).transform).text = "No";
            Stops[6].transform.localPosition = new Vector3(450f, 0f);

            // The hotel: the building's button and values on its Bina.
            Transform hotel = HotelBuilding.transform;
            Bina hotelBina = HotelBuilding.GetComponent<Bina>();
            Button hotelButton = Btn("HotelButton", hotel, null, 650f, -850f);
            hotelBina.BinaButton = hotelButton;
            hotelBina.Binadegeri = 10000f;
            hotelBina.Binakiradegeri = 2000f;
            hotelBina.DailycostBUY = 100;
            hotelBina.DailycostRent = 50;
            hotelBina.Resim = Sprite("HotelPicture");

            Hotel hotelPart = HotelBuilding.AddComponent<Hotel>();
            hotelPart.BinaBtn = hotelButton;
            hotelPart.Menukonum = CanvasMenus;

            // The owned or rented hotel's menu: rooms, free rooms, price; Hotel adds the close and
            // buy listeners at run time, the protector covers it while the hotel is not owned.
            GameObject hotelMenuPrefab = Prefab("HotelInfoMenu");
            hotelMenuPrefab.AddComponent<Image>();
            hotelMenu hotelFields = hotelMenuPrefab.AddComponent<hotelMenu>();
            Transform h = hotelMenuPrefab.transform;
            hotelFields.Odasayisi = Txt("HotelRoomsText", h);
            hotelFields.simdikiodasayisi = Txt("HotelFreeRoomsText", h);
            hotelFields.Roomprice = Txt("HotelRoomPriceText", h);
            hotelFields.UpgradeBtn = Btn("HotelUpgradeButton", h);
            hotelFields.Buy = Btn("HotelBuyButton", h);
            hotelFields.protector = Panel("HotelMenuProtector", h, true);
            hotelFields.CloseBtn = Btn("HotelMenuCloseButton", h);
            hotelPart.HotelRealmenu = hotelMenuPrefab;

            // Six rooms; a room is clicked once the guest's stay is over (HotelSlot enables its
            // Button then).
            GameObject[] rooms = new GameObject[6];
            for (int i = 0; i < rooms.Length; i++)
            {
                Button roomButton = Btn("HotelRoom" + i, hotel, null, 500f + 150f * (i % 3), i < 3 ? -550f : -700f);
                roomButton.enabled = false;
                GameObject room = roomButton.gameObject;
                HotelSlot hotelSlot = room.AddComponent<HotelSlot>();
                roomButton.onClick.AddListener(hotelSlot.Addpointsandmove);
                Col(room, 20f, 20f);
                hotelSlot.Hedef = room.transform;
                hotelSlot.Timertext = Txt("RoomTimerText" + i, room.transform);
                hotelSlot.Timertext.gameObject.SetActive(false);
                hotelSlot.Timerimage = Panel("RoomTimerImage" + i, room.transform);
                hotelSlot.Attentionimage = Panel("RoomAttention" + i, room.transform);
                hotelSlot.Menukonumu = CanvasMenus;
                hotelSlot.Foundprefab = found;
                hotelSlot.myscoremager = Sm;
                hotelSlot.baglioldugubina = hotelBina;
                rooms[i] = room;
            }
            HotelBuilding.GetComponent<istasyonslots>().Slots = rooms;

            // The reception: a guest car stops on it; its Button (enabled by the car) opens the
            // reception menu with the stay, whose yes and no send the car to a room or away.
            GameObject reception = Stops[7];
            reception.name = "HotelReception";
            reception.transform.localPosition = new Vector3(650f, 0f);
            reception.AddComponent<Image>();
            Button receptionButton = reception.AddComponent<Button>();
            receptionButton.enabled = false;
            Hotelmenulugonder receptionPart = reception.AddComponent<Hotelmenulugonder>();
            receptionButton.onClick.AddListener(receptionPart.Checkslotsarefree);
            Col(reception, 20f, 20f);
            receptionPart.istasyon = HotelBuilding.GetComponent<istasyonslots>();
            receptionPart.Hedef = rooms[0].transform;
            receptionPart.Bina = HotelBuilding;
            receptionPart.Hotelmenu = Mm.HotelMenu;
            receptionPart.myscoremanager = Sm;
            receptionPart.Mymenumanager = Mm;
            receptionPart.timertext = Txt("ReceptionTimerText", reception.transform);
            Transform receptionMenu = Mm.HotelMenu.transform;
            receptionPart.kalacagisuretext = Txt("StayTimeText", receptionMenu);
            Txt("HotelYesText", Btn("HotelYesButton", receptionMenu, receptionPart.istasyonyesmove).transform).text = "Yes";
            Txt("HotelNoText", Btn("HotelNoButton", receptionMenu, receptionPart.istasyonnomove).transform).text = "No";
            Stops[8].transform.localPosition = new Vector3(850f, 0f);

            // The buy-or-rent menu that an unowned building opens (Menumanager.BuyBinamenuac).
            Transform buyMenu = Mm.BuyBinamenu.transform;
            Mm.Buywhat = Txt("BuyBuildingNameText", buyMenu);
            Mm.Binaresmi = Add<Image>("BuyBuildingImage", buyMenu);
            Mm.Howmuch = Txt("BuyBuildingPriceText", buyMenu);
            Mm.dailycostBUY = Txt("BuyBuildingDailyCostText", buyMenu);
            Mm.Yesbuybina = Btn("BuyBuildingButton", buyMenu);
            Txt("BuyBuildingLabel", Mm.Yesbuybina.transform).text = "Buy";
            Mm.Binakiradegeri = Txt("RentBuildingPriceText", buyMenu);
            Mm.dailycostRENT = Txt("RentBuildingDailyCostText", buyMenu);
            Mm.Yesrentbina = Btn("RentBuildingButton", buyMenu);
            Txt("RentBuildingLabel", Mm.Yesrentbina.transform).text = "Rent";
            Btn("BuyBuildingCloseButton", buyMenu, Mm.Buybinamenukapa);

            Gm.Myistaasyonmenuilegonder = fuelEntrance;
            Gm.Myhotelmenulugonder = receptionPart;

            // Carmanager checks the fuel entrance before it sends a fuel car.
            Gm.Mycarmanager.checkistasyonslot = fuelEntrance;
        }
    }
}
