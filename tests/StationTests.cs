// The gas station (service at the pumps, its menu and fuel), the hotel (reception, rooms, its menu),
// and buying or renting a building.
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests the gas station, the hotel, and buying or renting buildings, mostly by clicking named
    /// UI objects. Play takes an account, the starting money and the level. Send stops the spawner
    /// and places one car through Savedaraclar, so each test controls exactly which cars arrive.
    /// Serve builds on Send by accepting that car at the fuel entrance or the hotel reception.
    /// Part, Shown and Said read components, active objects and on-screen NotEnough messages, and
    /// the tests assert on those together with the static Scoremanager values.
    /// </summary>
    public class StationTests : GameTest
    {
        // With the traffic stopped, one car of the type drives from the spawn to its stop (put on the
        // road as Carmanager puts a saved car).
        static hareket Send(int type, int stay = 65, int tip = 2)
        {
            Carmanager cars = Object.FindObjectOfType<Carmanager>();
            // Disabling Carmanager stops random spawns, so the only cars on the road are the ones
            // this helper sends.
            cars.enabled = false;
            // Only type, tip (fifth argument) and stay (seventh argument) vary across the tests.
            // The car starts far back and gets 4 s to reach its stop.
            cars.Savedaraclar(type, -1000f, 0f, 15f, tip, 1, stay, 10, false, false, false, Color.red, false, 0);
            Host.Wait(4f);
            // The newest entry in Yoldakiaraclar is the car just placed.
            return cars.Yoldakiaraclar.Last().GetComponent<hareket>();
        }

        static void Serve(int type)
        {
            Send(type);
            // Type 1 is served at the fuel entrance, and any other type at the hotel reception.
            Click(type == 1 ? "FuelEntrance" : "HotelReception");
            Click(type == 1 ? "FuelYesButton" : "HotelYesButton");
            Host.Wait(0.1f);
        }

        static T Part<T>(string name) => GameObject.Find(name).GetComponent<T>();

        static bool Shown(string name) => GameObject.Find(name) != null;

        // A message (NotEnough) with this key is on screen.
        static bool Said(string key) => Host.Objects.Any(o => o.name == "NotenoughLabel" && o.GetComponent<LocalizedText>().key == key);

        [Fact]
        public void AFuelCarIsServedAtAPump()
        {
            Play("station@example.com", 0f, 1);
            istasyonmenulugonder entrance = Part<istasyonmenulugonder>("FuelEntrance");
            // This uses live traffic and polls for up to 200 s until a fuel car stops at the
            // entrance.
            for (int s = 0; s < 200 && !entrance.Araconde; s++)
            {
                Host.Wait(1f);
            }
            hareket car = entrance.Arac.GetComponent<hareket>();
            Click("FuelEntrance");
            Assert.Equal("Costumer wants " + car.KacLTalacak + " benzin", TextOf("FuelLitresText"));
            int energy = Scoremanager.Energy;
            Click("FuelYesButton");
            // The player starts with 0$, so accepting pays exactly one tip, and fuel service costs
            // 5 energy.
            Assert.Equal(car.Bahsis, Scoremanager.Money);
            Assert.Equal(energy - 5, Scoremanager.Energy);
            // The pump fills one litre a second, so one extra second covers the whole fill.
            Host.Wait(car.KacLTalacak + 1f);
            Assert.True(Shown("PumpAttention0"));
            Click("PumpSlot0");
            // Collecting at the pump pays the tip a second time.
            Assert.Equal(2 * car.Bahsis, Scoremanager.Money);
            Host.Wait(3f);
            // A destroyed Unity object compares equal to null, so this checks that the car has
            // left the scene.
            Assert.True(car == null);
            NoExceptions();
        }

        [Fact]
        public void TheFuelEntranceSendsFuelCarsToTheFirstFreePump()
        {
            Play("station@example.com", 0f, 1);
            istasyonmenulugonder entrance = Part<istasyonmenulugonder>("FuelEntrance");
            // A type 2 car doesn't occupy the fuel entrance.
            Send(2);
            Assert.False(entrance.Araconde);
            hareket car = Send(1);
            Assert.True(entrance.Araconde && car.Sabit);
            Click("FuelEntrance");
            Click("FuelNoButton");
            Assert.True(car.cikisagit && !entrance.Araconde && !Shown("FuelMenu"));

            car = Send(1);
            // With 9 energy the entrance opens the energy menu instead of the fuel menu. The same
            // car is then served at 50.
            Scoremanager.Energy = 9;
            Click("FuelEntrance");
            Assert.True(Shown("EnergyMenu") && !Shown("FuelMenu"));
            Scoremanager.Energy = 50;
            Click("FuelEntrance");
            Click("FuelYesButton");
            Assert.Equal(GameObject.Find("PumpSlot0").transform.position, car.transform.position);
            // One service with the default tip of 2 gives 2$ of money and daily income, and energy
            // goes from 50 to 45.
            Assert.Equal((2f, 2f, 45), (Scoremanager.Money, Scoremanager.gasstationdailyincome, Scoremanager.Energy));
            // Pump 0 is taken, so the next car goes to pump 1.
            Serve(1);
            Assert.True(Part<BenzinSlot>("PumpSlot1").Aracvar);

            car = Send(1);
            Click("FuelEntrance");
            // With both pumps busy the entrance reports full. The car waits at the entrance and is
            // sent to the exit after about 30 s.
            Assert.True(Said("full") && !Shown("FuelMenu"));
            Host.Wait(31f);
            Assert.True(car.cikisagit && !entrance.Araconde);

            Send(1);
            foreach (GameObject slot in Part<istasyonslots>("GasStation").Slots)
            {
                // With every slot object deactivated, the entrance still reports full and opens no
                // menu.
                slot.SetActive(false);
            }
            Click("FuelEntrance");
            Assert.True(Said("full") && !Shown("FuelMenu"));
        }

        [Fact]
        public void ThePumpFillsALitreASecondAndARentedStationSellsTheFuel()
        {
            Play("station@example.com", 1000f, 1);
            Click("GasStationButton");
            Click("RentBuildingButton");
            BenzinIstasyonu station = Part<BenzinIstasyonu>("GasStation");
            Serve(1);
            Host.Wait(5f);
            // About 5 s into a fill that is done by 11 s, the slider is near half.
            Assert.InRange(Part<Slider>("PumpSlider0").value, 45f, 55f);
            // A non-null result means the pump can't be collected while it is still filling.
            Assert.NotNull(Host.Click("PumpSlot0"));
            Host.Wait(6f);
            Assert.True(Shown("PumpAttention0") && !Shown("PumpSlider0"));
            Click("PumpSlot0");
            // Each collected fill takes 10 from a tank that starts at 2000, so it goes 2000 → 1990
            // → 1980.
            Assert.Equal((34.5f, 1990, -17.5f), (Scoremanager.Money, station.Tankcurrent, station.dailyincome));
            Serve(1);
            Host.Wait(11f);
            Click("PumpSlot0");
            Assert.Equal((1980, 15f, 69f), (station.Tankcurrent, station.dailyincome, Scoremanager.gasstationdailyincome));
        }

        [Fact]
        public void TheStationMenuAddsTankCapacityAndBuysFuel()
        {
            Play("station@example.com", 12000f, 1);
            Click("GasStationButton");
            Click("RentBuildingButton");
            Click("GasStationButton");
            Assert.Equal("5000", TextOf("TankCapacityText"));
            Click("AddTankCapacityButton");
            Host.Wait(0.2f);
            // The rented tank starts at 5000 capacity with 2000 in it. One capacity purchase
            // raises the capacity by 1000.
            Assert.Equal(("6000", "2000", 6000f), (TextOf("TankCapacityText"), TextOf("TankCurrentText"), Scoremanager.Money));
            Click("BuyFuelButton");
            Type("FuelAmountInput", "1500");
            Click("FuelBuyOkButton");
            Host.Wait(0.2f);
            // Buying 1500 adds to the 2000 already in the tank, giving 3500.
            Assert.True(Said("buyfuelsuc") && TextOf("TankCurrentText") == "3500");
            // Clicked again while open, the menu is shown once and closes.
            Click("GasStationButton");
            Click("GasMenuCloseButton");
            Host.Wait(0.2f);
            Assert.False(Shown("GasStationMenu(Clone)"));
            NoExceptions();
        }

        [Fact]
        public void TheStationMenuRules()
        {
            Play("station@example.com", 1000f, 1);
            Click("GasStationButton");
            Click("RentBuildingButton");
            Click("GasStationButton");
            BenzinIstasyonu station = Part<BenzinIstasyonu>("GasStation");
            Scoremanager.Money = 5000f;
            // At 5000$ the capacity purchase doesn't happen, so the capacity stays 5000.
            Click("AddTankCapacityButton");
            Assert.Equal(5000, station.Tankcapacity);
            for (int i = 0; i < 3; i++)
            {
                Click("AddPumpSlotsButton");
                Host.Wait(0.2f);
            }
            Assert.True(Enumerable.Range(0, 8).All(i => Shown("PumpSlot" + i) && Shown("Pump" + i / 2)));
            // Three purchases cost 4500 in all and end at eight slots, two per pump (i / 2). The
            // panel for adding slots is hidden at that count.
            Assert.True(Scoremanager.Money == 500f && TextOf("PumpSlotCountText") == "8" && !Shown("AddPumpSlotsPanel"));

            Click("BuyFuelButton");
            Type("FuelAmountInput", "ten");
            Click("FuelBuyOkButton");
            // Text that isn't a number produces no money message.
            Assert.False(Said("notenoughmoney"));
            Type("FuelAmountInput", "3001");
            Click("FuelBuyOkButton");
            // Money is checked before tank space: with 500$, 3001 litres gives only the money
            // message.
            Assert.True(Said("notenoughmoney") && !Said("notenoughgasbuy"));
            Scoremanager.Money = 10000f;
            Click("FuelBuyOkButton");
            // With enough money, 2000 + 3001 = 5001 exceeds the 5000 capacity, so nothing is
            // added.
            Assert.True(Said("notenoughgasbuy") && station.Tankcurrent == 2000);
            Type("FuelAmountInput", "-1000");
            Click("FuelBuyOkButton");
            // A negative amount changes nothing.
            Assert.Equal(2000, station.Tankcurrent);
            Type("FuelAmountInput", "3000");
            Click("FuelBuyOkButton");
            // 2000 + 3000 fills the tank exactly to its capacity.
            Assert.Equal((5000, 10000f), (station.Tankcurrent, Scoremanager.Money));
        }

        [Fact]
        public void AGuestStaysInARoom()
        {
            Play("station@example.com", 0f, 2);
            // The stay is 65 s, shown as 00:01:05, and the tip is 6.
            hareket car = Send(2, 65, 6);
            Click("HotelReception");
            Assert.Equal("00:01:05", TextOf("StayTimeText"));
            int energy = Scoremanager.Energy;
            Click("HotelYesButton");
            // A hotel guest costs 6 energy.
            Assert.Equal(energy - 6, Scoremanager.Energy);
            Host.Wait(10.5f);
            // The room timer counts down from the 65 s stay.
            Assert.Equal("00:00:55", TextOf("RoomTimerText0"));
            Host.Wait(55f);
            Assert.True(Shown("RoomAttention0"));
            Click("HotelRoom0");
            // The hotel pays the tip only when the room is collected, not at the reception.
            Assert.Equal(6f, Scoremanager.Money);
            Host.Wait(3f);
            Assert.True(car == null);
            NoExceptions();
        }

        [Fact]
        public void TheReceptionSeatsGuestsInFreeRoomsFromLevelTwo()
        {
            Play("station@example.com", 0f, 1);
            hareket fuel = Send(1);
            Click("FuelEntrance");
            Click("FuelNoButton");
            hareket car = Send(2);
            // The refused fuel car has already left by the time the guest arrives, 4 s later.
            Assert.True(fuel == null);
            Click("HotelReception");
            // At level 1 the reception seats no one and reports full.
            Assert.True(Said("full") && !Shown("ReceptionMenu"));
            Host.Wait(31f);
            Assert.True(car.cikisagit);

            // This experience opens the rooms for the rest of the test.
            Object.FindObjectOfType<Scoremanager>().ExperienceUpdate(15);
            Send(2);
            Scoremanager.Energy = 9;
            Click("HotelReception");
            Assert.True(Shown("EnergyMenu") && !Shown("ReceptionMenu"));
            Scoremanager.Energy = 100;
            Click("HotelReception");
            Click("HotelYesButton");
            // Room 0 holds the first guest, and rooms 1 to 5 fill in order. A seventh guest finds
            // no room.
            for (int i = 1; i < 6; i++)
            {
                Serve(2);
                Assert.True(Part<HotelSlot>("HotelRoom" + i).Aracvar);
            }
            car = Send(2);
            Click("HotelReception");
            Assert.True(Said("full") && !Shown("ReceptionMenu"));
            Host.Wait(31f);
            Assert.True(car.cikisagit);
        }

        [Fact]
        public void TheHotelMenuShowsFreeRoomsAndBuysTheHotel()
        {
            Play("station@example.com", 12000f, 2);
            Click("HotelButton");
            Click("RentBuildingButton");
            Serve(2);
            Serve(2);
            Click("HotelButton");
            // Two of the six rooms are taken, so four are free.
            Assert.Equal(("6", "4", "50$"), (TextOf("HotelRoomsText"), TextOf("HotelFreeRoomsText"), TextOf("HotelRoomPriceText")));
            Assert.True(Shown("HotelMenuProtector"));
            Click("HotelBuyButton");
            // 12000 − 2000 rent − 10000 price = 0. The guest tips are not counted because they are
            // paid at the rooms.
            Assert.True(Part<Bina>("Hotel").Owned && Scoremanager.Money == 0f);
            Click("HotelMenuCloseButton");
            Click("HotelButton");
            // Once the hotel is bought the protector is gone. Reopening shows exactly one info
            // menu.
            Assert.False(Shown("HotelMenuProtector"));
            Assert.Single(Host.Objects, o => o.name == "HotelInfoMenu(Clone)");
        }

        [Fact]
        public void ABuildingIsRentedAfterTooLittleMoneyToBuyIt()
        {
            Play("station@example.com", 3000f, 2);
            Click("HotelButton");
            Assert.Equal(("Hotel", "10000", "2000"), (TextOf("BuyBuildingNameText"), TextOf("BuyBuildingPriceText"), TextOf("RentBuildingPriceText")));
            Click("BuyBuildingButton");
            // A failed purchase keeps the buy menu open so the player can still rent.
            Assert.True(Said("notenoughmoney") && Shown("BuyBuildingMenu"));
            Click("RentBuildingButton");
            // 3000 − 2000 rent leaves 1000.
            Assert.True(Part<Bina>("Hotel").Rented && Scoremanager.Money == 1000f && !Shown("BuyBuildingMenu"));
            Click("HotelButton");
            Assert.True(Shown("HotelInfoMenu(Clone)") && !Shown("BuyBuildingMenu"));
            NoExceptions();
        }

        [Fact]
        public void BuyingOrRentingRules()
        {
            Play("station@example.com", 5000f, 0);
            // The pumps are hidden until the station is owned or rented.
            Assert.False(Shown("PumpSlot0"));
            Click("GasStationButton");
            Click("BuyBuildingButton");
            // The 5000$ purchase opens two pump slots.
            Assert.True(Part<Bina>("GasStation").Owned && Scoremanager.Money == 0f && Shown("PumpSlot0") && Shown("PumpSlot1"));
            Click("GasStationButton");
            Assert.True(Shown("GasStationMenu(Clone)") && !Shown("BuyBuildingMenu"));

            Scoremanager.Money = 20000f;
            Click("CarWashButton");
            Click("RentBuildingButton");
            // Renting the car wash costs 200 and leaves the station owned and not rented.
            Assert.True(Part<Bina>("CarWash").Rented && Part<Bina>("GasStation").Owned && !Part<Bina>("GasStation").Rented && Scoremanager.Money == 19800f);
            Click("HotelButton");
            Click("BuyBuildingCloseButton");
            // Closing the buy menu rents nothing.
            Assert.True(!Part<Bina>("Hotel").Rented && !Shown("BuyBuildingMenu"));
            Click("HotelButton");
            Click("RentBuildingButton");
            // 19800 − 2000 rent for the hotel gives 17800.
            Assert.True(Part<Bina>("Hotel").Rented && Scoremanager.Money == 17800f);

            Menumanager menus = Object.FindObjectOfType<Menumanager>();
            GameObject hotel = GameObject.Find("Hotel");
            // The two flags decide which button can be pressed: true, false enables only buy, and
            // false, true enables only rent.
            menus.BuyBinamenuac("Hotel", "10000", "2000", hotel, true, false, null);
            Assert.True(Part<Button>("BuyBuildingButton").interactable && !Part<Button>("RentBuildingButton").interactable);
            menus.BuyBinamenuac("Hotel", "10000", "2000", hotel, false, true, null);
            Assert.True(!Part<Button>("BuyBuildingButton").interactable && Part<Button>("RentBuildingButton").interactable);
        }
    }
}
