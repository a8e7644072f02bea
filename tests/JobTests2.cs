using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class JobTests2
{

    [Fact]
    public void TouchingAPetPlaysItsSoundAndOpensThePopup()
    {
        WithCat();
        Run("tap PetS/Cat(Clone)");
        Assert.Equal("cat_1", Find("AudioController/SFX").GetComponent<AudioSource>().clip.name);
        Assert.Equal("fondle_cat", Sprite("UICanvas/TouchPetUI(Clone)/Fondle"));
        Run("click UICanvas/TouchPetUI(Clone)/PetCard");
        Assert.Equal("宠物还没有证件，尽快办理吧！", Text(HintPanel));
        Assert.Null(Find("UICanvas/TouchPetUI(Clone)"));
        Cat.ToAddCard();
        Run("tap PetS/Cat(Clone)", "click UICanvas/TouchPetUI(Clone)/PetCard");
        Assert.True(Shown("UICanvas/OpenEvent/PetCard/HaveCard"));
        Assert.Equal("阿喵", Text("UICanvas/OpenEvent/PetCard/HaveCard/name"));
        Cat._affinityChange = 95;
        Run("tap PetS/Cat(Clone)", "click UICanvas/TouchPetUI(Clone)/Fondle");
        Assert.Equal("Happy", Cat.transform.Find("Mood").GetComponent<Animator>().state);
        Run("tap PetS/Cat(Clone)", "wait 3.1");
        Assert.Null(Find("UICanvas/TouchPetUI(Clone)"));
    }

    [Fact]
    public void AnAngryPetBitesAndTheVaccineOrTheJobDecidesWhoPays()
    {
        WithCat();
        var photos = GameController._init._save._photoList;
        foreach (var (vaccinated, work, hint, gold) in new[] {
            (true, AllEnum.EWork.Office, "宠物接种了疫苗，节省300", 500), (false, AllEnum.EWork.Office, "接种狂犬疫苗 损失300", 200),
            (false, AllEnum.EWork.Student, "家人承担了疫苗费用 300", 200) })
        {
            Cat._lastVaccinationTime = Ago(vaccinated ? 24 : 24 * 40);
            GameController._init._save._work = work;
            for (int i = 0; i < 200 && !photos.Contains(17); i++) OpenEvent._init.ToRevolt(Cat);
            Assert.True(photos.Remove(17));
            Assert.Equal(hint, Text(HintPanel));
            Assert.Equal(gold, GoldNum);
        }
    }

    [Fact]
    public void TheLicenceCardIsBoughtOnTheCardPageAndOpensBig()
    {
        WithCat();
        Open("CardView");
        const string card = Desk + "Card_Panel/CardBG/";
        Assert.True(Shown(card + "Dog/NoPet"));
        Assert.True(Shown(card + "Cat/NoCard"));
        Gold._init.ToSetGold(100);
        Run("click " + card + "Cat/NoCard", "click " + card + "Cat/NoCard/BuyCardBG/Yes");
        Assert.Equal("当前金钱不足！", Text(HintPanel));
        Assert.False(Shown(card + "Cat/NoCard/BuyCardBG"));
        Gold._init.ToSetGold(300);
        Run("click " + card + "Cat/NoCard", "click " + card + "Cat/NoCard/BuyCardBG/Yes");
        Assert.Equal(100, GoldNum);
        Assert.True(Cat._isCard);
        Assert.Equal("3", Sprite(Photo));
        Assert.True(Shown(card + "Cat/HaveCard"));
        Assert.Equal(Cat._getTime.year + "." + Cat._getTime.mouth + "." + Cat._getTime.day, Text(card + "Cat/HaveCard/getTime"));
        Run("click " + card + "Cat", "wait 0.1");
        Assert.True(Shown("UICanvas/OpenEvent/PetCard/HaveCard"));
        Run("tap InstrumentS/Door");
        Assert.False(Shown("UICanvas/OpenEvent/PetCard"));
    }

    [Fact]
    public void TheHospitalSelectsAnOwnedPetFirst()
    {
        WithCat();
        Open("HospitalView");
        const string vacc = Desk + "HospitalView_Panel/VaccBG/";
        Assert.False(Find(vacc + "DogVacc").GetComponent<Button>().enabled);
        Run("click " + vacc + "DogVacc", "click " + vacc + "CatVacc");
        Assert.Equal(new Color(1f, 69f / 255f, 96f / 255f), Colour(vacc + "CatVacc"));
        Assert.Equal(500, GoldNum);
    }

    [Fact]
    public void ThePhotoAlbumPagesThroughTheCollectedPhotos()
    {
        WithCat();
        GameController._init._save._photoList.AddRange(new[] { 3, 5 });
        string first = GameController._init._save._photoList[0].ToString();
        Open("PictureView");
        const string bg = Desk + "PictureView_Panel/Picture_BG/";
        Assert.Equal(first, Sprite(bg + "Picture"));
        Assert.False(Shown(bg + "Picture_Button_Left"));
        Assert.Equal(new Color(204f / 255f, 204f / 255f, 204f / 255f), Colour(Desk + "PictureView_Panel/Picture_BG"));
        Run("click " + bg + "Picture_Button_Right", "click " + bg + "Picture_Button_Right");
        Assert.Equal("5", Sprite(bg + "Picture"));
        Assert.False(Shown(bg + "Picture_Button_Right"));
        Run("click " + bg + "Picture_Button_Left");
        Assert.Equal("3", Sprite(bg + "Picture"));
        Assert.True(Shown(bg + "Picture_Button_Right"));
        GameController._init._nowIsNight = AllEnum.EJudge.True;
        Run("click " + Bottom + "PictureView", "click " + Bottom + "PictureView");
        Assert.Equal(new Color(153f / 255f, 153f / 255f, 153f / 255f), Colour(Desk + "PictureView_Panel/Picture_BG"));
        GameController._init._save._photoList.Clear();
        Run("click " + Bottom + "PictureView", "click " + Bottom + "PictureView");
        Assert.DoesNotContain("Exception", Log.ToString());
        Assert.False(Shown(bg + "Picture_Button_Right"));
    }

    [Fact]
    public void VolumeSlidersStartAtTheSaveAndSetTheVolumes()
    {
        WithCat();
        Open("Volume_Button");
        const string panel = Bottom + "Volume_Button/Volume_Panel/";
        Assert.Equal(0.5f, Find(panel + "BGMSlider").GetComponent<Slider>().value);
        Run("slide " + panel + "BGMSlider 0.2", "slide " + panel + "SESlider 0.8");
        Assert.Equal(0.2f, AudioController._init.ToGetBGMVolume());
        Assert.Equal(0.8f, Find("AudioController/Other").GetComponent<AudioSource>().volume);
        Assert.Equal(0.2f, GameController._init._save._bgmVolume);
        Assert.Equal(0.8f, GameController._init._save._clipVolume);
    }

    [Fact]
    public void GoingOutFollowsThePetsLicenceAndTime()
    {
        Start();
        Run("wait 2", "tap InstrumentS/Door", "wait 0.1");
        Assert.Equal("当前没有宠物，快领养一只吧", Text(HintPanel));
        Assert.Null(Find("UICanvas/GoOut(Clone)"));
        WithCat();
        Run("tap InstrumentS/Door", "wait 0.1");
        Assert.False(Find("UICanvas/GoOut(Clone)/DogGoOut").GetComponent<Button>().enabled);
        Assert.False(Find("UICanvas/GoOut(Clone)/AllGoOut").GetComponent<Button>().enabled);
        Run("click UICanvas/GoOut(Clone)/CatGoOut");
        Assert.Equal("阿喵还没有证件，还是不要出门了", Text(HintPanel));
        Cat.ToAddCard();
        GameController._init.ToAddNew(new InstrumentDic { _ID = 9, _residueFood = 1 });
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/CatGoOut", "tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/CatGoOut");
        Assert.Equal("过段时间再出去吧", Text(HintPanel));
        Run("tap InstrumentS/Door", "tap InstrumentS/Exit");
        Assert.Null(Find("UICanvas/GoOut(Clone)"));
        Run("tap InstrumentS/Door", "wait 3.1");
        Assert.Null(Find("UICanvas/GoOut(Clone)"));
    }

    [Fact]
    public void AWalkAtDawnMayBringItsPhotoEvent()
    {
        WithCat();
        Hour(6);
        var photos = GameController._init._save._photoList;
        foreach (var (who, photo) in new[] { (1, 21), (2, 22), (3, 14) })
        {
            for (int i = 0; i < 100 && !photos.Contains(photo); i++) OpenEvent._init.ToGoOut(who);
            Assert.Contains(photo, photos);
        }
    }

    [Fact]
    public void EventsHintsAndMessagesClose()
    {
        WithCat();
        Assert.True(Shown("UICanvas/OpenEvent/EventPanel"));
        Run("click UICanvas/OpenEvent/EventPanel/Close", "wait 0.2");
        Assert.True(Shown("UICanvas/OpenEvent/EventPanel"));
        Run("wait 0.2");
        Assert.False(Shown("UICanvas/OpenEvent/EventPanel"));
        OpenEvent._init.ToOpenHint("提示");
        OpenEvent._init.ToOpenInformation("消息");
        Run("wait 1.5");
        Assert.True(Shown(HintPanel));
        Run("mouse 0");
        Assert.False(Shown(HintPanel));
        Assert.Equal("消息", Info);
        Run("wait 0.6");
        Assert.Null(Info);
    }

    [Fact]
    public void TheGoldDisplayCountsToTheNewAmount()
    {
        WithCat();
        Run("wait 1");
        Gold._init.ToAddGold(100, false);
        Run("wait 0.1");
        Assert.Equal("555", Text("UICanvas/Gold/GoldBG/GoldText"));
        Run("wait 0.1");
        Assert.Equal("600", Text("UICanvas/Gold/GoldBG/GoldText"));
        Assert.Equal("click_gold", Find("AudioController/Other").GetComponent<AudioSource>().clip.name);
    }
}
