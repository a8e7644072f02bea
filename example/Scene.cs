using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the game's scene and prefabs as the Unity editor holds them (names,
/// components, inactive objects, wired buttons, animation events). No game logic lives here.
/// </summary>
public static class Scene
{
    public static void Load() => Engine.LoadScene(Build);

    static GameObject Go(string name, Transform parent, bool active = true, bool ui = true)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }
    static GameObject World(string name, Transform parent, float x, float y, float z, bool active = true)
    {
        var go = Go(name, parent, active, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }
    static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }
    /// <summary>An Image with a Button wired to target.method; no target: a picture only.</summary>
    static GameObject Btn(string name, Transform parent, UnityEngine.Object target, string method, bool active = true)
    {
        var go = Go(name, parent, active);
        go.AddComponent<Image>();
        if (target != null) go.AddComponent<Button>().onClick.AddPersistentListener(target, method);
        return go;
    }

    public static void Build()
    {
        new GameObject("GameController").AddComponent<GameController>();
        var audio = new GameObject("AudioController").AddComponent<AudioController>();
        foreach (var n in new[] { "BGM", "SFX", "Other" }) Go(n, audio.transform, true, false).AddComponent<AudioSource>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var cam = World("Main Camera", null, 0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraAndRay>();
        cam.AddComponent<CameraMove>();

        var bg = World("BackGround", null, 0, 0, 1);
        bg.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BackGround/Indoor_Day");
        bg.AddComponent<BackGround>();
        World("Indoor_Night_Light", bg.transform, 0, 0, 0, false).AddComponent<SpriteRenderer>();
        World("Computer_Light", bg.transform, 3, 0.8f, 0, false).AddComponent<SpriteRenderer>();

        var ins = World("InstrumentS", null, 0, 0, 0).transform;
        var catBox = World("CatFoodBox", ins, -2, -1.5f, -1, false);
        catBox.AddComponent<CatFoodBox>();
        var dogBox = World("DogFoodBox", ins, 0.5f, -2, -1, false);
        dogBox.AddComponent<DogFoodBox>();
        foreach (var box in new[] { catBox, dogBox })
        {
            box.AddComponent<BoxCollider>();
            World("Food", box.transform, 0, 0, 0).AddComponent<SpriteRenderer>();
        }
        World("Computer", ins, 3, 0.8f, -1).AddComponent<OpenComputer>().gameObject.AddComponent<BoxCollider>();
        World("Door", ins, 5.5f, 0.5f, -1).AddComponent<Door>().gameObject.AddComponent<BoxCollider>();
        World("Exit", ins, -5.5f, 1.5f, -1).AddComponent<ExitGame>().gameObject.AddComponent<BoxCollider>();
        World("CatSleep", null, -4, -0.5f, 0);
        World("DogSleep", null, 4.5f, -1.2f, 0);
        World("PetS", null, 0, 0, 0);
        World("Rubbishs", null, 0, -2.6f, -2).AddComponent<Rubbishs>();

        Computer(Go("Canvas", null).transform, false, false);

        var ui = Go("UICanvas", null).transform;
        var gold = Go("Gold", ui);
        gold.AddComponent<Gold>();
        Txt("GoldText", Go("GoldBG", gold.transform).transform);
        var bar = Go("ProgressBar", Go("Loading", ui).transform);
        bar.AddComponent<Slider>();
        bar.AddComponent<ProgressBar>();
        Txt("NumText", bar.transform);

        var ev = Go("OpenEvent", ui);
        ev.AddComponent<OpenEvent>();
        var panel = Go("EventPanel", ev.transform, false);
        var ani = panel.AddComponent<Animator>();
        ani.defaultState = "EventOpen";
        ani.AddEvent("EventClose", 0.3f, "ToSetActiveFalse");
        var close = panel.AddComponent<CloseEventButton>();
        Go("EventPhoto", panel.transform).AddComponent<Image>();
        Txt("EventText", Go("EventTextBG", panel.transform).transform);
        Btn("Close", panel.transform, close, "ToCloseEventPanel");
        var hint = Go("HintPanel", ev.transform, false);
        hint.AddComponent<Hint>();
        hint.AddComponent<Text>();
        var exit = Go("ExitGameUI", ev.transform, false).AddComponent<ExitGameUI>();
        Btn("Yes", exit.transform, exit, "ToClickYes");
        Btn("No", exit.transform, exit, "ToClickNo");
        Card("PetCard", ev.transform, false).SetActive(false);

        Prefabs();
    }

    /// <summary>The computer's desktop and its panels; the tutorial's copy wires only the pet flow.</summary>
    static GameObject Computer(Transform parent, bool tutorial, bool active)
    {
        var root = Go("Computer_Panel", parent, active);
        var desk = root.AddComponent<ComputerDesktop>();
        var bottom = Go("Computer_Bottom", Go("Computer_Desktop", root.transform).transform).transform;
        var taskbar = tutorial ? null : desk;
        Btn("PetView", bottom, taskbar, "ToOpenPet");
        Btn("PictureView", bottom, taskbar, "ToOpenPhoto");
        Btn("ShopView", bottom, taskbar, "ToOpenShop");
        Btn("CleanView", bottom, taskbar, "ToOpenClean");
        Btn("HospitalView", bottom, taskbar, "ToOpenHospital");
        Btn("CardView", bottom, taskbar, "ToOpenCard");
        var volumeButton = Btn("Volume_Button", bottom, taskbar, "ToOpenVolume");
        var volume = Go("Volume_Panel", volumeButton.transform, false).AddComponent<ComputerVolume>();
        Go("BGMSlider", volume.transform).AddComponent<Slider>().onValueChanged.AddPersistentListener(volume, "ToSetBGMVolume");
        Go("SESlider", volume.transform).AddComponent<Slider>().onValueChanged.AddPersistentListener(volume, "ToSetClipVolume");
        var image = Go("Image", bottom);
        image.AddComponent<Image>();
        Go("Image", image.transform).AddComponent<Image>();
        Go("Image1", image.transform).AddComponent<Image>();
        Btn("Close", bottom, taskbar, "ToCloseComputer");

        var petPanel = Go("Pet_Panel", root.transform, false);
        var mask = petPanel.AddComponent<PetMask>();
        var petMask = Go("Pet_Mask", petPanel.transform).transform;
        Txt("Text", Btn("Cat", petMask, mask, "ToAddCat").transform, "领养阿喵");
        Txt("Text", Btn("Dog", petMask, mask, "ToAddDog").transform, "领养阿汪");
        var pay = Go("PetPay", petMask, false).AddComponent<PetPay>();
        Txt("Name", pay.transform);
        Btn("Yes", pay.transform, pay, tutorial ? "ToNewPlayerYes" : "ToYes");
        Btn("No", pay.transform, pay, "ToNo");

        var cards = Go("Card_Panel", root.transform, false);
        cards.AddComponent<ComputerCardPanel>();
        var cardBG = Go("CardBG", cards.transform).transform;
        Card("Cat", cardBG, true);
        Card("Dog", cardBG, true);

        var hospital = Go("HospitalView_Panel", root.transform, false).AddComponent<Hospital>();
        var vacc = Go("VaccBG", hospital.transform).transform;
        foreach (var (name, pet, method) in new[] { ("CatVacc", AllEnum.EPet.Cat, "ToClickCat"), ("DogVacc", AllEnum.EPet.Dog, "ToClickDog") })
        {
            var b = Btn(name, vacc, hospital, method);
            b.AddComponent<HospitalButton>()._Pet = pet;
            Go("Image", b.transform).AddComponent<Image>();
        }

        var clean = Go("CleanView_Panel", root.transform, false).AddComponent<ComputerClean>();
        var cleanBG = Go("CleanBG", clean.transform).transform;
        Go("Image", Btn("CatClean", cleanBG, clean, "ToClickCat").transform).AddComponent<Image>();
        Go("Image", Btn("DogClean", cleanBG, clean, "ToClickDog").transform).AddComponent<Image>();

        var picture = Go("PictureView_Panel", root.transform, false).AddComponent<ComputerPictureView>();
        var pictureBG = Go("Picture_BG", picture.transform);
        pictureBG.AddComponent<Image>();
        Go("Picture", pictureBG.transform).AddComponent<Image>();
        Btn("Picture_Button_Right", pictureBG.transform, picture, "ToNextPicture");
        Btn("Picture_Button_Left", pictureBG.transform, picture, "ToLastPicture");

        var shop = Go("ShopS_Panel", root.transform, false).AddComponent<Shop>();
        Btn("Close", shop.transform, shop, "ToCloseShop");
        var commodities = Go("CommodityMask", shop.transform);
        commodities.AddComponent<CommodityMask>();
        Txt("Commodity_Text", Go("Commodity_Text_BG", commodities.transform).transform);
        var commodityPay = Go("Pay", commodities.transform, false).AddComponent<CommodityPay>();
        Txt("Commodity_Name", commodityPay.transform);
        Btn("Buy", commodityPay.transform, commodityPay, "ToBuy");
        Btn("Cancel", commodityPay.transform, commodityPay, "ToCancel");
        var group = Go("Commodity_ScollGroup", Go("Commodity_ScollArea", commodities.transform).transform).transform;
        for (int i = 1; i <= 12; i++)
        {
            var item = Go(i.ToString(), group);
            item.AddComponent<CommodityButton>();
            item.AddComponent<Button>();
            item.AddComponent<Image>();
            Txt("Name", item.transform);
            Go("Image", item.transform).AddComponent<Image>();
            Txt("price", Go("priceBG", item.transform).transform);
        }
        return root;
    }

    /// <summary>The pet licence card: the computer's small ones are buttons, the big one is not.</summary>
    static GameObject Card(string name, Transform parent, bool small)
    {
        var go = Go(name, parent);
        var card = go.AddComponent<PetCard>();
        if (small)
        {
            go.AddComponent<Image>();
            go.AddComponent<Button>().onClick.AddPersistentListener(card, "ToClickCardAtComputer");
        }
        var have = Go("HaveCard", go.transform, false).transform;
        Go("photo", have).AddComponent<Image>();
        foreach (var n in new[] { "name", "getTime", "lastVaccTime", "nextVaccTime", "lastCleanTime", "nextCleanTime" }) Txt(n, have);
        var noCard = Btn("NoCard", go.transform, card, "ToGetCard", false);
        var buy = Go("BuyCardBG", noCard.transform, false).transform;
        Btn("Yes", buy, card, "ClickYes");
        Btn("No", buy, card, "ClickNo");
        Go("NoPet", go.transform, false);
        return go;
    }

    static void Prefabs()
    {
        var np = Go("NewPlayerCanvas", null, false);
        var con = np.AddComponent<NewPlayerController>();
        var panels = Go("NewPlayerPanel", np.transform).transform;
        string[] steps = { "ToClick1Next2", "ToClick2Next3", "ToClick3Next4", "ToClick4Next5", "ToClickPetNextBuyPet", "ToClick6NextOver", "ToClick7NextOver" };
        for (int i = 1; i <= 7; i++)
        {
            var p = Go(i.ToString(), panels, false);
            Btn("Next", p.transform, con, steps[i - 1]);
            if (i == 2)
            {
                Btn("honglingjin", p.transform, con, "ToClick2Honglingjin");
                Btn("lingdai", p.transform, con, "ToClick2Lingdai");
            }
            if (i == 5) Computer(p.transform, true, true);
        }
        Resources.Register(AllStatic.newPlayerPath, np);

        foreach (var species in new[] { "Cat", "Dog" })
        {
            var pet = World(species, null, 0, 0, 0);
            pet.AddComponent<Pet>();
            pet.AddComponent<AnimalAI>();
            var ani = pet.AddComponent<Animator>();
            ani.defaultState = "Idle";
            foreach (var s in new[] { "Idle", "Walk", "Run", "Eat", "Recumbency", "Sleep", "SleepNoBed", "Play", "Touch", "Surprise" })
                ani.AddEvent(s, 0, s == "Walk" || s == "Run" ? "ToSetWalkTrue" : "ToSetWalkFalse");
            pet.AddComponent<AICanWalk>();
            pet.AddComponent<BoxCollider>();
            var mood = World("Mood", pet.transform, 0, 0.8f, 0);
            mood.AddComponent<PetMood>();
            mood.AddComponent<Animator>();
            Resources.Register(AllStatic.petPath + species, pet);
        }

        var goOut = Go("GoOut", null).AddComponent<GoOut>();
        Btn("CatGoOut", goOut.transform, goOut, "ToClickCat");
        Btn("DogGoOut", goOut.transform, goOut, "ToClickDog");
        Btn("AllGoOut", goOut.transform, goOut, "ToClickAll");
        Resources.Register(AllStatic._goOutUIPath, goOut.gameObject);

        FoodUI<CatFoodUI>("CatFood", AllStatic._catFoodUI);
        FoodUI<DogFoodUI>("DogFood", AllStatic._dogFoodUI);

        var touch = Go("TouchPetUI", null).AddComponent<TouchPetUI>();
        Btn("PetCard", touch.transform, touch, "ClickPetCard");
        Btn("Fondle", touch.transform, touch, "ClickFondle");
        Resources.Register(AllStatic._touchPetUIPath, touch.gameObject);

        var rubbish = World("Rubbish", null, 0, 0, 0);
        rubbish.AddComponent<Rubbish>();
        rubbish.AddComponent<SpriteRenderer>();
        rubbish.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
        Resources.Register(AllStatic._RubbishPath, rubbish);

        var info = Go("Information", null);
        info.AddComponent<Text>();
        info.AddComponent<Information>();
        var infoAni = info.AddComponent<Animator>();
        infoAni.defaultState = "InformationShow";
        infoAni.AddEvent("InformationShow", 2f, "ToDestoryInformation");
        Resources.Register(AllStatic._information, info);
    }

    static void FoodUI<T>(string name, string path) where T : MonoBehaviour
    {
        var food = Go(name, null).AddComponent<T>();
        for (int i = 1; i <= 3; i++)
        {
            var b = Btn("Food" + i, food.transform, food, "ToClick" + i);
            Txt("Num", Go("NumBG", b.transform).AddComponent<Image>().transform);
        }
        Resources.Register(path, food.gameObject);
    }
}
