/*
 * Exercises the cat's care through taps and popup clicks: feeding from the food box, touching, who
 * pays for a bite, and going out. Every test here but the start of the door test runs after the
 * tutorial with the cat adopted. Random outcomes such as bites and walk photos are forced by
 * calling the event method in a bounded loop until the expected photo id appears in the save's
 * photo list.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public partial class JobTests
{
    [Fact]
    public void FeedingTheCatFromItsBoxFillsItAndItEatsThere()
    {
        WithCat();
        // Gives the game food 2 with 100 left. Food 1 is not added, so its button is disabled and
        // greyed to 0.8.
        GameController._init.ToAddNew(new InstrumentDic { _ID = 2, _newResidueFood = 100, _setHungerNum = 1 });
        Run("tap InstrumentS/CatFoodBox", "wait 0.1");
        const string ui = "UICanvas/CatFood(Clone)/";
        Assert.Equal("100%", Text(ui + "Food2/NumBG/Num"));
        Assert.False(Find(ui + "Food1").GetComponent<Button>().enabled);
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f), Colour(ui + "Food1"));
        // Choosing food 2 closes the picker, puts food in the box, lifts hunger above 80 and uses
        // some of the 100.
        Run("click " + ui + "Food2");
        Assert.Null(Find("UICanvas/CatFood(Clone)"));
        Assert.True(Shown("InstrumentS/CatFoodBox/Food"));
        Assert.True(Cat._hungerNum > 80);
        Assert.True(GameController._init.ToGetInstrument(2)._residueFood < 100);
        // Steps at most 1000 frames until the cat's animator reaches Eat. By then the cat must
        // have walked to the box, near x = -2.
        for (int i = 0; i < 1000 && Cat.GetComponent<Animator>().state != "Eat"; i++) Engine.Frame();
        Assert.InRange(Cat.transform.position.x, -2.5f, -1.5f);
        // After 61 s the box is empty again. A second feeding is refused with the not-hungry hint
        // because hunger is still high.
        Run("wait 61");
        Assert.False(Shown("InstrumentS/CatFoodBox/Food"));

        Run("tap InstrumentS/CatFoodBox", "click " + ui + "Food2");
        Assert.Equal("阿喵还不饿", Text(HintPanel));
    }

    [Fact]
    public void TheFoodPickerRefusesAnEmptyFood()
    {
        WithCat();
        Run("tap InstrumentS/CatFoodBox", "wait 0.1");
        // Calls food 3's handler directly. Food 3 was never added, so the picker answers with the
        // out-of-food hint.
        Find("UICanvas/CatFood(Clone)").GetComponent<CatFoodUI>().ToClick3();
        Assert.Equal("食物不够了，去买点吧", Text(HintPanel));
    }

    [Fact]
    public void TouchingAPetPlaysItsSoundAndOpensThePopup()
    {
        WithCat();
        // A tap plays cat_1 and opens the touch popup. Without a licence, the popup's card button
        // only shows a hint and closes the popup.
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
        // With an affinity change of 95, a fondle shows the Happy mood. A popup that is left alone
        // closes itself after about 3 s.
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
        // Each case sets the last vaccination to 1 day or 40 days ago and sets the job. It then
        // repeats the bite, at most 200 times, until photo 17 is recorded. Removing 17 lets the
        // next case detect its own bite. Gold goes 500, 500, 200, 200: a recent vaccine costs
        // nothing, an unvaccinated office worker pays 300, and the student pays nothing.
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
    public void GoingOutFollowsThePetsLicenceAndTime()
    {
        // With no pet, the door only shows a hint and opens no popup. WithCat then restarts the
        // scene with the cat.
        Start();
        Run("wait 2", "tap InstrumentS/Door", "wait 0.1");
        Assert.Equal("当前没有宠物，快领养一只吧", Text(HintPanel));
        Assert.Null(Find("UICanvas/GoOut(Clone)"));
        WithCat();
        Run("tap InstrumentS/Door", "wait 0.1");
        // With only the cat, the dog and all-pets buttons are disabled, and the cat without a
        // licence stays home with a hint.
        Assert.False(Find("UICanvas/GoOut(Clone)/DogGoOut").GetComponent<Button>().enabled);
        Assert.False(Find("UICanvas/GoOut(Clone)/AllGoOut").GetComponent<Button>().enabled);
        Run("click UICanvas/GoOut(Clone)/CatGoOut");
        Assert.Equal("阿喵还没有证件，还是不要出门了", Text(HintPanel));
        Cat.ToAddCard();
        // After the licence and item 9, the first outing is allowed. A second outing straight
        // after is refused with the come-back-later hint.
        GameController._init.ToAddNew(new InstrumentDic { _ID = 9, _residueFood = 1 });
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/CatGoOut", "tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/CatGoOut");
        Assert.Equal("过段时间再出去吧", Text(HintPanel));
        // Exit closes the popup, and a popup that is left alone closes itself after 3.1 s.
        Run("tap InstrumentS/Door", "tap InstrumentS/Exit");
        Assert.Null(Find("UICanvas/GoOut(Clone)"));
        Run("tap InstrumentS/Door", "wait 3.1");
        Assert.Null(Find("UICanvas/GoOut(Clone)"));
    }

    [Fact]
    public void AWalkAtDawnMayBringItsPhotoEvent()
    {
        WithCat();
        // Hour 6 sets the local clock to early morning. Walker ids 1, 2 and 3 each go out up to
        // 100 times, until photo 21, 22 or 14 appears.
        Hour(6);
        var photos = GameController._init._save._photoList;
        foreach (var (who, photo) in new[] { (1, 21), (2, 22), (3, 14) })
        {
            for (int i = 0; i < 100 && !photos.Contains(photo); i++) OpenEvent._init.ToGoOut(who);
            Assert.Contains(photo, photos);
        }
    }
}
