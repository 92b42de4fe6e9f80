/*
 * Persists the game between sessions. Save copies Scoremanager statics, several managers, every
 * car on the road and each Binalar entry into one GameData, serializes it with JsonUtility,
 * encrypts it with JsonKEY and writes the bytes to a per-user file. Load reverses this: it
 * shortens the remaining timers by the time spent outside the game, adds that time to occupied
 * hotel slots, and respawns cars through a coroutine. Save runs on quit, and Load runs in Start
 * only when the file exists. Building data is stored by position in Binalar, so its order must
 * match between sessions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Gamemanager : MonoBehaviour
{
    private string filePath;

    /// <summary>
    /// Shared by Save and Load, so encryption and decryption use the same key.
    /// </summary>
    private static readonly string JsonKEY = "<SAVE_FILE_ENCRYPTION_KEY>";

    //This is singleton component

    private static Gamemanager _instance;
    /// <summary>
    /// Returns _instance, which is set by the first Gamemanager to run Awake.
    /// </summary>
    public Gamemanager Instance
    {
        get { return _instance; }
    }
    /// <summary>
    /// Everything stored in the save file. JsonUtility serializes its public fields, arrays
    /// included, and FromJson rebuilds the whole object on load. Per-building arrays line up with
    /// Binalar by index.
    /// </summary>
    [Serializable]
    public class GameData
    {
        public string Name;
        public float Money;
        public int Energy;
        public int Diamonds;
        public float time;
        public int Ordertimekalan;
        public int PlayerLevel;
        public int Experience;
        public int currenttut;
        /// <summary>
        /// The resource stocks and their siparis counterparts mirror Scoremanager statics one to
        /// one in Save and Load.
        /// </summary>
        public int concrete, bricks, wood, glass, iron, siparisiron, siparisglass, sipariswood, siparisconcrete, siparisbricks,depolevel;
        public string[] Binanames;
        public bool[] Owned;
        public bool[] Rented;
        public int[] Buildinglevel;
        /// <summary>
        /// Remaining construction time per Binalar entry; it is filled only for plots whose
        /// EklenenBina level is 4 or more.
        /// </summary>
        public int[] Insaatkalanzaman;
        //ARACLAR
        public int[] Aractype, AracModel;
        /// <summary>
        /// Parallel car arrays: index i in each array describes the same car on the road at save
        /// time.
        /// </summary>
        public float[] AracPosX, AracPosY;
        public bool[] Aracyikastarta, Aracmenuac, Araccikisagit, Aracsabit;
        public float[] AracHiz;
        public int[] AracHedefno, Aracbahsis, AracKacLTalacak, Arackalcagisure;
        public Color[] Araccol;
        // IstHOME binayerine ait degerler
        public float Yikamayuzdesi;
        //Yikamadaki degerler
        public float Yikamaonutime, Istasyononutime, Hotelonutime;
        public int yikanmisaracsayisi;
        //yakit istasyonundaki degerler
        public float[] Benzincurrent, Hotelcurrent;
        /// <summary>
        /// Tank values come from the building named Gas Station; CurOda is the number of occupied
        /// Hotel slots.
        /// </summary>
        public int TankCurrent, tankCapacity, Tankaktifslots, CurOda;
        /// <summary>
        /// Marks occupied hotel slots; on load, only these slots get the time away added.
        /// </summary>
        public bool[] hotelslotaracvar;
        public int Lablevel;
        public float dailyincomewash,dailyincomegas,dailyincomehotel;
        // recyle binasi degerleri
        public float Reckalanzaman, RecMoneyearned;
        public int Reccolgarbage, Reccurgarbage;
        public bool Recstarttimer, Recbosaltbasla;
        //gecici destek degeri
        public float Recgecicifloat;
        //harita da kamyon varsa kayit etmek icin 
        public float RecKamyonpos_x, RecKamyonpos_y;
        public bool RecHaritadakamyonvar;
        public bool Tutfin;
        public int tutno;
        //SİPARİS HAKKINDA BİLGİLER 
        public int SipKalansure;
        public bool sipverildi, sipgeldi;
        public int sipkacelmaskul;
    }
    /// <summary>
    /// Save overwrites this object's fields in place, and Load replaces the whole object with the
    /// decoded one.
    /// </summary>
    public GameData gamedata;
    /// <summary>
    /// Buildings, plots and fixable buildings saved by index. Each entry is checked for Bina,
    /// fixablebuilding and Arazi, and an Arazi entry must also carry an EklenenBina.
    /// </summary>
    public GameObject[] Binalar;
    public Carmanager Mycarmanager;
    public Menuilegonder Mymenuilegonder;
    public istasyonmenulugonder Myistaasyonmenuilegonder;
    public Hotelmenulugonder Myhotelmenulugonder;
    public Ordertimer Myordertimer;
    private LocalizationManager mylocalizationmanager;
    public Inventory MyInventory;
    public Energytimer Myenergytimer;
    public RecycleMenu Myrecyclemenu;
    public tutarialmanager myTutmanager;
    public  Binaresimleri Mybinaresimleri;
    public uyegiris myuyegiris;

    /// <summary>
    /// Scratch counter for occupied hotel slots while Bianalarıal runs.
    /// </summary>
    int hotelroomkacdolu;
    private void Awake()
    {
        //Make this game object persistent between scene changes
        DontDestroyOnLoad(this);
        // Only the first Gamemanager to wake becomes _instance; a later one keeps running but is
        // not stored.
        if (_instance == null)
        {
            _instance = this;
        }
        if (gamedata == null)
        {
            gamedata = new GameData();
        }
        myuyegiris = FindObjectOfType<uyegiris>();
        // The file name is the username from the scene's uyegiris plus save.dat, so each user has
        // a separate file; for a Takeusername of player1, it is player1save.dat in
        // persistentDataPath. Awake therefore needs a uyegiris in the scene.
        filePath = Path.Combine(Application.persistentDataPath, myuyegiris.Takeusername + "save.dat");
    }
    void Start()
    {
        // Load runs only when a save file exists; otherwise the car manager's timer starts at
        // zero.
        if (File.Exists(filePath))
        {
            Load();
        }
        else
        {
            Mycarmanager.timer = 0f;
        }

        Mycarmanager = FindObjectOfType<Carmanager>();
        // The LocalizationManager is looked up here, and both refresh calls run whether or not a
        // save was loaded.
        mylocalizationmanager=FindObjectOfType<LocalizationManager>();
        mylocalizationmanager.Yazilariguncelle();
        mylocalizationmanager.Updatealltexts();
    }
    private void OnApplicationQuit()
    {
        // Writes the save file when the application quits.
        Save();
    }
    //Save  menusu binalara ulasmak icin 
    public void Bianalarıal()
    {
        gamedata.Binanames = new string[Binalar.Length];
        gamedata.Owned = new bool[Binalar.Length];
        gamedata.Rented = new bool[Binalar.Length];
        gamedata.Buildinglevel = new int[Binalar.Length];
        gamedata.Insaatkalanzaman = new int[Binalar.Length];
        // Sized for 8 gas station slots and 6 hotel slots; the slot loops below write into these
        // by slot number.
        gamedata.Benzincurrent = new float[8]; //slotlarin miktarini ayarla
        gamedata.Hotelcurrent = new float[6];
        gamedata.hotelslotaracvar = new bool[6];

        for (int i = 0; i < Binalar.Length; i++)
        {

            if (Binalar[i].GetComponent<Bina>() != null)
            {
                gamedata.Owned[i] = Binalar[i].GetComponent<Bina>().Owned;
                gamedata.Rented[i] = Binalar[i].GetComponent<Bina>().Rented;
                gamedata.Buildinglevel[i] = Binalar[i].GetComponent<Bina>().BuildingLevel;
                gamedata.Binanames[i] = Binalar[i].GetComponent<Bina>().Binaname;

                // Progress is stored only while a wash is in progress, but the washed-car count is
                // stored every time.
                if (gamedata.Binanames[i] == "Car Wash")
                {
                    if (Binalar[i].GetComponent<Bina>().Workinprogress == true)
                    {
                        gamedata.Yikamayuzdesi = Binalar[i].GetComponent<Bina>().GetComponent<Yikamaninyuzdesi>().Yikamayuzdesi;
                        //kac arac yikandiysa kayit etcek.
                    }
                    gamedata.yikanmisaracsayisi = Binalar[i].GetComponent<Carwash>().yikananaracsayisi;
                }
                if (gamedata.Binanames[i] == "Gas Station")
                {
                    // Each slot's currentlt goes to the same index in Benzincurrent, which Load
                    // reads back slot by slot.
                    for (int a = 0; a < Binalar[i].GetComponent<istasyonslots>().Slots.Length; a++)
                    {
                        gamedata.Benzincurrent[a] = Binalar[i].GetComponent<istasyonslots>().Slots[a].GetComponent<BenzinSlot>().currentlt;
                    }
                    //kaç slot benzin dolduruyor
                    gamedata.tankCapacity = Binalar[i].GetComponent<BenzinIstasyonu>().Tankcapacity;
                    gamedata.TankCurrent = Binalar[i].GetComponent<BenzinIstasyonu>().Tankcurrent;
                    gamedata.Tankaktifslots = Binalar[i].GetComponent<BenzinIstasyonu>().Aktifslotsayisi;
                }

                if (gamedata.Binanames[i] == "Hotel")
                {
                    // Reset for each hotel and raised once per occupied slot; for example, slots
                    // with Aracvar true, false, true give CurOda 2.
                    hotelroomkacdolu = 0;
                    for (int a = 0; a < Binalar[i].GetComponent<istasyonslots>().Slots.Length; a++)
                    {
                        gamedata.Hotelcurrent[a] = Binalar[i].GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().currenttime;
                        gamedata.hotelslotaracvar[a] = Binalar[i].GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().Aracvar;
                        if (Binalar[i].GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().Aracvar)
                        {
                            hotelroomkacdolu = hotelroomkacdolu + 1;
                        }
                    }
                    gamedata.CurOda = hotelroomkacdolu;
                }
            }

            if (Binalar[i].GetComponent<fixablebuilding>() != null)
            {
                gamedata.Owned[i] = Binalar[i].GetComponent<fixablebuilding>().Owned;
                gamedata.Buildinglevel[i] = Binalar[i].GetComponent<fixablebuilding>().BinaLevel;
                // Component.name is the GameObject's name, so a fixable building stores its object
                // name.
                gamedata.Binanames[i] = Binalar[i].GetComponent<fixablebuilding>().name;
            }

            if (Binalar[i].GetComponent<Arazi>() != null)
            {
                gamedata.Owned[i] = Binalar[i].GetComponent<Arazi>().Arazialindi;

                // Below level 4 the plot itself is saved, with its Arazilevel and object name. At
                // 4 or more the spawned building's level, name and remaining construction time are
                // saved instead: Binalevel 2 stores the Arazilevel, while Binalevel 5 stores 5.
                if (Binalar[i].GetComponent<EklenenBina>().Binalevel < 4) //yani bina spawn olumsa
                {
                    gamedata.Buildinglevel[i] = Binalar[i].GetComponent<Arazi>().Arazilevel;
                    gamedata.Binanames[i] = Binalar[i].GetComponent<Arazi>().name;
                }
                if (Binalar[i].GetComponent<EklenenBina>().Binalevel >= 4)
                {
                    gamedata.Buildinglevel[i] = Binalar[i].GetComponent<EklenenBina>().Binalevel; //yani bina spawn olsa
                    gamedata.Binanames[i] = Binalar[i].GetComponent<EklenenBina>().Binaname;
                    gamedata.Insaatkalanzaman[i] = Binalar[i].GetComponent<EklenenBina>().insaatkalanzaman;
                }
            }

        }
    }
    /// <summary>
    /// Copies every value into gamedata first, then lets Bianalarıal fill the building arrays, so
    /// all fields are current when the JSON is built.
    /// </summary>
    public void Save()
    {
        // Resources and currency are static on Scoremanager, so no Scoremanager instance is needed
        // here.
        gamedata.iron = Scoremanager.iron;
        gamedata.glass = Scoremanager.glass;
        gamedata.bricks = Scoremanager.bricks;
        gamedata.concrete = Scoremanager.concrete;
        gamedata.wood = Scoremanager.wood;

        gamedata.Money = Scoremanager.Money;
        gamedata.Diamonds = Scoremanager.Diamonds;
        gamedata.Energy = Scoremanager.Energy;
        // Time.time is seconds since startup, not a wall-clock time.
        gamedata.time = Time.time;
        gamedata.PlayerLevel = Scoremanager.PlayerLevel;
        gamedata.Experience = Scoremanager.Experience;
        gamedata.siparisiron = Scoremanager.siparisiron;
        gamedata.siparisglass = Scoremanager.siparisglass;
        gamedata.siparisbricks = Scoremanager.siparisbricks;
        gamedata.siparisconcrete = Scoremanager.siparisconcrete;
        gamedata.sipariswood = Scoremanager.sipariswood;
        gamedata.depolevel = Depo.DepoLevel;
        // Tutorial progress, restored into the same two fields by Load.
        gamedata.tutno = myTutmanager.tutono;
        gamedata.Tutfin = myTutmanager.tutfinished;

        gamedata.Reccolgarbage = Myrecyclemenu.collectedgarbage;
        gamedata.Reccurgarbage = Myrecyclemenu.currentgarbage;
        gamedata.Reckalanzaman = Myrecyclemenu.kalanzaman;
        gamedata.RecMoneyearned = Myrecyclemenu.moneyearned;
        gamedata.Recstarttimer = Myrecyclemenu.Starttimer;
        gamedata.Recbosaltbasla = Myrecyclemenu.bosaltbasla;
        gamedata.Recgecicifloat = Myrecyclemenu.gecicifloat;
        gamedata.RecHaritadakamyonvar = Myrecyclemenu.Haritadakamyonvar;

        gamedata.SipKalansure = Myordertimer.Kalansure;
        gamedata.sipverildi = Myordertimer.siparisverildi;
        gamedata.sipgeldi = Myordertimer.siparisgeldi;
        gamedata.sipkacelmaskul = Myordertimer.kacElmaskullandi;


        if (Myrecyclemenu.Haritadakamyonvar)
        {
            gamedata.RecKamyonpos_x = Myrecyclemenu.Haritadakikamyon.transform.localPosition.x;
            gamedata.RecKamyonpos_y = Myrecyclemenu.Haritadakikamyon.transform.localPosition.y;
        }

        gamedata.dailyincomewash = Scoremanager.carwashdailyincome;
        gamedata.dailyincomehotel = Scoremanager.hoteldailyincome;
        gamedata.dailyincomegas = Scoremanager.gasstationdailyincome;

        // A send timer that is not running is saved as 30, so Load restores it at 30.
        if (Mymenuilegonder.timerstarted == true)
        {
            gamedata.Yikamaonutime = Mymenuilegonder.Timer;
        }
        else
        {
            gamedata.Yikamaonutime = 30;
        }
        if (Myistaasyonmenuilegonder.timerstarted == true)
        {
            gamedata.Istasyononutime = Myistaasyonmenuilegonder.Timer;
        }
        else
        {
            gamedata.Istasyononutime = 30;
        }
        if (Myhotelmenulugonder.timerstarted)
        {
            gamedata.Hotelonutime = Myhotelmenulugonder.Timer;
        }
        else
        {
            gamedata.Hotelonutime = 30;
        }

        // With no cars on the road, the list of car types is emptied, so Load spawns no cars from
        // an earlier save.
        if (Mycarmanager.Yoldakiaraclar.Count > 0)
        {
            gamedata.Aractype = new int[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.AracModel = new int[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Aracbahsis = new int[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Araccikisagit = new bool[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.AracHedefno = new int[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.AracHiz = new float[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.AracKacLTalacak = new int[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Arackalcagisure = new int[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.AracPosX = new float[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.AracPosY = new float[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Aracyikastarta = new bool[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Aracmenuac = new bool[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Araccol = new Color[Mycarmanager.Yoldakiaraclar.Count];
            gamedata.Aracsabit = new bool[Mycarmanager.Yoldakiaraclar.Count];
            // Positions are local to each car's parent and are handed back the same way to
            // Savedaraclar on load.
            for (int i = 0; i < Mycarmanager.Yoldakiaraclar.Count; i++)
            {

                gamedata.Aractype[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().Aractype;
                gamedata.AracModel[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().Modelno; //RESİM İÇİN LAZIM
                gamedata.Aracbahsis[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().Bahsis;
                gamedata.Araccikisagit[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().cikisagit;
                gamedata.AracHedefno[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().hedefno;
                gamedata.AracHiz[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().hiz;
                gamedata.AracKacLTalacak[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().KacLTalacak;
                gamedata.Arackalcagisure[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().Kalacagisure;
                gamedata.AracPosX[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().transform.localPosition.x;
                gamedata.AracPosY[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().transform.localPosition.y;
                gamedata.Aracyikastarta[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().yikamastartta;
                gamedata.Aracmenuac[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().menuac;
                gamedata.Araccol[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().carcolor;
                gamedata.Aracsabit[i] = Mycarmanager.Yoldakiaraclar[i].GetComponent<hareket>().Sabit;
            }
        }
        else
        {
            // Only Aractype is reset here; the loader reads as many cars as Aractype holds, so the
            // other car arrays are not read.
            gamedata.Aractype = new int[0];
        }

        Bianalarıal();
        // ToJson serializes the public fields of GameData, including the arrays; the resulting
        // text is then encrypted into bytes with JsonKEY.
        string json = JsonUtility.ToJson(gamedata);
        Rijndael enc = new Rijndael();
        byte[] messageBytes = enc.Encrypt(json, JsonKEY);

        if (!File.Exists(filePath))
        {
            // File.Create returns an open stream, so Dispose releases the handle before
            // WriteAllBytes opens the file.
            File.Create(filePath).Dispose();
        }
        // The whole file is replaced by the new encrypted bytes.
        File.WriteAllBytes(filePath, messageBytes);

    }
    /// <summary>
    /// Decrypts and parses the save file, then pushes the values into Scoremanager statics, the
    /// managers and the Binalar components. Timers that ran while the game was closed are shortened
    /// by Oyundisigecenzaman from TimeManager. Without a file, the assignments run from whatever
    /// gamedata already holds.
    /// </summary>
    public void Load()
    {
        string decrypted;
        Rijndael enc = new Rijndael();
        if (File.Exists(filePath))
        {
            byte[] messageBytes = File.ReadAllBytes(filePath);
            decrypted = enc.Decrypt(messageBytes, JsonKEY);
            // FromJson builds a new GameData, replacing the object that Save reuses.
            gamedata = JsonUtility.FromJson<GameData>(decrypted);
        }
        else
        {
            Scoremanager.Energyyedek = 100;
            Debug.Log("File is missing: " + filePath);
        }

        // The saved energy goes into Energyyedek, not into Scoremanager.Energy.
        Scoremanager.Energyyedek = gamedata.Energy;
        Scoremanager.Experience = gamedata.Experience;
        Scoremanager.iron = gamedata.iron;
        Scoremanager.glass = gamedata.glass;
        Scoremanager.bricks = gamedata.bricks;
        Scoremanager.wood = gamedata.wood;
        Scoremanager.concrete = gamedata.concrete;
        Scoremanager.sipariswood = gamedata.sipariswood;
        Scoremanager.siparisbricks = gamedata.siparisbricks;
        Scoremanager.siparisconcrete = gamedata.siparisconcrete;
        Scoremanager.siparisglass = gamedata.siparisglass;
        Scoremanager.siparisiron = gamedata.siparisiron;

        Mymenuilegonder.Timer = gamedata.Yikamaonutime;
        Myistaasyonmenuilegonder.Timer = gamedata.Istasyononutime;
        Myhotelmenulugonder.Timer = gamedata.Hotelonutime;

        Scoremanager.carwashdailyincome = gamedata.dailyincomewash;
        Scoremanager.hoteldailyincome = gamedata.dailyincomehotel;
        Scoremanager.gasstationdailyincome = gamedata.dailyincomegas;

        //Kalansure - ((calinmaaninoyunicindekianiandiseconsolarak cevrisi) - (oyunun aciligindaki ilk anin cevrisi)) 
        Myordertimer.Kalansure = gamedata.SipKalansure - TimeManager.sharedInstance.Oyundisigecenzaman();
        Myordertimer.siparisverildi = gamedata.sipverildi;
        Myordertimer.siparisgeldi = gamedata.sipgeldi;
        Myordertimer.kacElmaskullandi = gamedata.sipkacelmaskul;

        Depo.DepoLevel = gamedata.depolevel;
        // recycle manager
        Myrecyclemenu.collectedgarbage = gamedata.Reccolgarbage;
        Myrecyclemenu.currentgarbage = gamedata.Reccurgarbage;
        // Same subtraction as for the order timer.
        Myrecyclemenu.kalanzaman = gamedata.Reckalanzaman - TimeManager.sharedInstance.Oyundisigecenzaman();
        Myrecyclemenu.moneyearned = gamedata.RecMoneyearned;
        Myrecyclemenu.Starttimer = gamedata.Recstarttimer;
        Myrecyclemenu.bosaltbasla = gamedata.Recbosaltbasla;
        Myrecyclemenu.gecicifloat = gamedata.Recgecicifloat;
        Myrecyclemenu.Haritadakamyonvar = gamedata.RecHaritadakamyonvar;
        // The truck position is restored only when a truck was on the map at save time.
        if (gamedata.RecHaritadakamyonvar)
        {
            Myrecyclemenu.savedpos.x = gamedata.RecKamyonpos_x;
            Myrecyclemenu.savedpos.y = gamedata.RecKamyonpos_y;
        }
        myTutmanager.tutfinished = gamedata.Tutfin;
        myTutmanager.tutono = gamedata.tutno;

       
        // Started by method name, so the string must match kayitliarabayukle. The coroutine waits
        // before each spawn, so cars appear after Load has returned and after the building loops
        // below.
        StartCoroutine("kayitliarabayukle");


        // Reads the per-building arrays at the same indexes Bianalarıal wrote them, so Binalar
        // must keep its order and length between sessions.
        for (int i = 0; i < Binalar.Length; i++)
        {
            if (Binalar[i].GetComponent<Bina>() != null)
            {
                Binalar[i].GetComponent<Bina>().Owned = gamedata.Owned[i];
                Binalar[i].GetComponent<Bina>().Rented = gamedata.Rented[i];
                Binalar[i].GetComponent<Bina>().BuildingLevel = gamedata.Buildinglevel[i];
                Binalar[i].GetComponent<Bina>().Binaname = gamedata.Binanames[i];

            }
            if (Binalar[i].GetComponent<fixablebuilding>() != null)
            {
                Binalar[i].GetComponent<fixablebuilding>().Owned = gamedata.Owned[i];
                Binalar[i].GetComponent<fixablebuilding>().BinaLevel = gamedata.Buildinglevel[i];
                Binalar[i].GetComponent<fixablebuilding>().name = gamedata.Binanames[i];
            }
            if (Binalar[i].GetComponent<Arazi>() != null)
            {
                Binalar[i].GetComponent<Arazi>().Arazialindi = gamedata.Owned[i];
                // A level of exactly 4 is a building under construction, whose remaining time is
                // restored minus the time away. Below 4 the plot's own level and name return, and
                // above 4 only the building's level and name are restored.
                if (gamedata.Buildinglevel[i] == 4)
                {
                    Binalar[i].GetComponent<EklenenBina>().Binalevel = gamedata.Buildinglevel[i];
                    Binalar[i].GetComponent<EklenenBina>().Binaname = gamedata.Binanames[i];
                    // The construction goes on for the time that was left, less the time away.
                    Binalar[i].GetComponent<EklenenBina>().insaatkalanzaman = gamedata.Insaatkalanzaman[i] - TimeManager.sharedInstance.Oyundisigecenzaman();
                    Binalar[i].GetComponent<Arazi>().AraziyePlaneklendi = true;
                }
                if (gamedata.Buildinglevel[i] < 4)
                {
                    Binalar[i].GetComponent<Arazi>().AraziyePlaneklendi = false;
                    Binalar[i].GetComponent<Arazi>().Arazilevel = gamedata.Buildinglevel[i];
                    Binalar[i].GetComponent<Arazi>().name = gamedata.Binanames[i];
                }
                if (gamedata.Buildinglevel[i] > 4)
                {
                    Binalar[i].GetComponent<Arazi>().AraziyePlaneklendi = true;
                    //Ekstra
                    Binalar[i].GetComponent<EklenenBina>().Binalevel = gamedata.Buildinglevel[i];
                    Binalar[i].GetComponent<EklenenBina>().Binaname = gamedata.Binanames[i];
                }
            }
        }

        //İşte Binalarada Load Edilsin diye degerlerini atiyorum.

        for (int i = 0; i < gamedata.Binanames.Length; i++)
        {
            // Second pass: special buildings are matched by saved name and restored at the same
            // Binalar index.
            if (gamedata.Binanames[i] == "Gas Station")
            {
                Binalar[i].GetComponent<BenzinIstasyonu>().Tankcapacity = gamedata.tankCapacity;
                Binalar[i].GetComponent<BenzinIstasyonu>().Tankcurrent = gamedata.TankCurrent;
                Binalar[i].GetComponent<BenzinIstasyonu>().Aktifslotsayisi = gamedata.Tankaktifslots; //donen yer bos olamasada...

                for (int j = 0; j < Binalar[i].GetComponent<istasyonslots>().Slots.Length; j++)
                {
                    Binalar[i].GetComponent<istasyonslots>().Slots[j].GetComponent<BenzinSlot>().currentlt = gamedata.Benzincurrent[j];
                }
            }

            if (gamedata.Binanames[i] == "Hotel")
            {
                // The hotel's room count comes from the saved CurOda and is not recounted from the
                // slots.
                Binalar[i].GetComponent<Hotel>().CurrentOda = gamedata.CurOda;
                for (int a = 0; a < Binalar[i].GetComponent<istasyonslots>().Slots.Length; a++)
                {
                    // Occupied slots get the time away added; a saved 40 plus 25 away gives a
                    // currenttime of 65. Empty slots get their saved value back.
                    if (gamedata.hotelslotaracvar[a])
                    {
                        Debug.Log("aracvar");
                        Debug.Log(TimeManager.sharedInstance.Oyundisigecenzaman());
                        Binalar[i].GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().currenttime = gamedata.Hotelcurrent[a] + TimeManager.sharedInstance.Oyundisigecenzaman();
                    }
                    else
                    {
                        Binalar[i].GetComponent<istasyonslots>().Slots[a].GetComponent<HotelSlot>().currenttime = gamedata.Hotelcurrent[a];
                    }
                }
            }
            // An owned Home starts the energy timer.
            if (gamedata.Binanames[i] == "Home" && gamedata.Owned[i] == true)
            {
                Myenergytimer.Starttimer = true;
            }
            if (gamedata.Binanames[i] == "Car Wash")
            {
                Binalar[i].GetComponent<Carwash>().yikananaracsayisi = gamedata.yikanmisaracsayisi;
            }
        }


    }



    /// <summary>
    /// Spawns one saved car every 0.02 seconds, in saved order, passing index i of each parallel
    /// array to Savedaraclar. The wait comes before each spawn, so the first car appears after 0.02
    /// seconds.
    /// </summary>
    public IEnumerator kayitliarabayukle()
    {
        for (int i = 0; i < gamedata.Aractype.Length; ++i)
        {
            yield return new WaitForSeconds(.02f);
            Mycarmanager.Savedaraclar(gamedata.Aractype[i], gamedata.AracPosX[i], gamedata.AracPosY[i], gamedata.AracHiz[i], gamedata.Aracbahsis[i], gamedata.AracHedefno[i],
                gamedata.Arackalcagisure[i], gamedata.AracKacLTalacak[i], gamedata.Aracyikastarta[i], gamedata.Araccikisagit[i], gamedata.Aracmenuac[i], gamedata.Araccol[i], gamedata.Aracsabit[i],
                gamedata.AracModel[i]);
        }
    }

}
