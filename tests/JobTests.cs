using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class JobTests
{
    const string Shop = Desk + "ShopS_Panel/CommodityMask/";

    [Fact]
    public void SaveAndResumeBringsBackPetsGoldVolumesAndTheDailyMoney()
    {
        WithCat();
        var character = Cat._petCharacter;
        Run("wait 3", "pause");
        Assert.Contains("存档", Log.ToString());
        AudioController._init.ToSetBGMVolume(0.3f);
        Resume(24, 10);
        Assert.Equal(character, Cat._petCharacter);
        Assert.Equal(0.3f, AudioController._init.ToGetBGMVolume());
        Assert.Equal("Indoor_Day", Find("BackGround").GetComponent<SpriteRenderer>().sprite.name);
        var pay = Info;
        Assert.Equal(pay == "工作日每日预算：150" ? 650 : 575, GoldNum);
        Assert.Equal("什么都没发生，又是平静的一天", Text(HintPanel));
    }

    [Fact]
    public void TheComputerOpensOnePanelAtATimeAndClosesWithItsLight()
    {
        WithCat();
        Run("wait 3", "tap InstrumentS/Computer", "wait 0.1");
        Assert.Contains("ad shown", Log.ToString());
        Assert.True(Shown("BackGround/Computer_Light"));
        Assert.Equal(12, GameController._init._dic.Count);
        Run("click " + Bottom + "ShopView");
        Assert.True(Shown(Desk + "ShopS_Panel"));
        Run("click " + Bottom + "CardView");
        Assert.False(Shown(Desk + "ShopS_Panel"));
        Assert.True(Shown(Desk + "Card_Panel"));
        Run("click " + Bottom + "CardView");
        Assert.False(Shown(Desk + "Card_Panel"));
        Run("click " + Bottom + "Close");
        Assert.False(Shown(Desk));
        Run("wait 2.9");
        Assert.True(Shown("BackGround/Computer_Light"));
        Run("wait 0.2");
        Assert.False(Shown("BackGround/Computer_Light"));
    }

    [Fact]
    public void ShopSellsFoodAndOneTimeItems()
    {
        WithCat();
        Open("ShopView");
        Run("wait 0.1");
        Assert.Equal("普通猫粮", Text(Shop + "Commodity_ScollArea/Commodity_ScollGroup/1/Name"));
        Assert.Equal("150", Text(Shop + "Commodity_ScollArea/Commodity_ScollGroup/12/priceBG/price"));
        string item = Shop + "Commodity_ScollArea/Commodity_ScollGroup/7";
        Run("click " + item);
        Assert.Equal("软软的猫窝，阿喵可以睡个好觉。", Text(Shop + "Commodity_Text_BG/Commodity_Text"));
        Assert.Equal(new Color(249 / 255f, 88 / 255f, 0), Colour(item + "/Image"));
        Run("click " + item);
        Assert.Equal("猫窝", Text(Shop + "Pay/Commodity_Name"));
        Run("click " + Shop + "Pay/Buy");
        Assert.Equal(300, GoldNum);
        Assert.True(GameController._init.ToGetHaveInstrument(7));
        Assert.Equal("购买成功 -200", Info);
        Assert.Equal("已拥有", Text(item + "/priceBG/price"));
        Assert.False(Find(item).GetComponent<Button>().enabled);
        Assert.False(Shown(Shop + "Pay"));

        string food = Shop + "Commodity_ScollArea/Commodity_ScollGroup/1";
        Run("click " + food, "click " + food, "click " + Shop + "Pay/Buy", "click " + food, "click " + Shop + "Pay/Buy");
        Assert.Equal(200, GameController._init.ToGetInstrument(1)._residueFood);
        Assert.Equal(240, GoldNum);
        string bed = Shop + "Commodity_ScollArea/Commodity_ScollGroup/8";
        Gold._init.ToSetGold(100);
        Run("click " + bed, "click " + bed, "click " + Shop + "Pay/Buy");
        Assert.Equal("当前金钱不足！", Text(HintPanel));
        Assert.False(GameController._init.ToGetHaveInstrument(8));
        Run("click " + food, "click " + Shop + "Pay/Cancel");
        Assert.False(Shown(Shop + "Pay"));
        Assert.Equal(100, GoldNum);
    }

    [Fact]
    public void AdoptingTheDogFromTheComputerCostsFiveHundred()
    {
        WithCat(1);
        Open("PetView");
        Assert.Equal("已被收养", Text(Desk + "Pet_Panel/Pet_Mask/Cat/Text"));
        Run("click " + Desk + "Pet_Panel/Pet_Mask/Dog");
        Assert.Equal("阿汪", Text(Desk + "Pet_Panel/Pet_Mask/PetPay/Name"));
        Run("click " + Desk + "Pet_Panel/Pet_Mask/PetPay/Yes");
        Assert.Equal("当前金钱不足！", Text(HintPanel));
        Assert.False(Shown(Desk + "Pet_Panel/Pet_Mask/PetPay"));
        Assert.Null(Dog);
        Gold._init.ToAddGold(200, false);
        Run("click " + Desk + "Pet_Panel/Pet_Mask/Dog", "click " + Desk + "Pet_Panel/Pet_Mask/PetPay/Yes");
        Assert.Equal(0, GoldNum);
        Assert.NotNull(Find("PetS/Dog(Clone)"));
        Assert.Contains(Sprite(Photo), new[] { "2", "30" });
        Assert.Equal("已被收养", Text(Desk + "Pet_Panel/Pet_Mask/Dog/Text"));
        Assert.False(Find(Desk + "Pet_Panel/Pet_Mask/Dog").GetComponent<Button>().enabled);
        Assert.True(Shown("InstrumentS/DogFoodBox"));
    }

    [Fact]
    public void FeedingTheCatFromItsBoxFillsItAndItEatsThere()
    {
        WithCat();
        GameController._init.ToAddNew(new InstrumentDic { _ID = 2, _newResidueFood = 100, _setHungerNum = 1 });
        Run("tap InstrumentS/CatFoodBox", "wait 0.1");
        const string ui = "UICanvas/CatFood(Clone)/";
        Assert.Equal("100%", Text(ui + "Food2/NumBG/Num"));
        Assert.False(Find(ui + "Food1").GetComponent<Button>().enabled);
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f), Colour(ui + "Food1"));
        Run("click " + ui + "Food2");
        Assert.Null(Find("UICanvas/CatFood(Clone)"));
        Assert.True(Shown("InstrumentS/CatFoodBox/Food"));
        Assert.True(Cat._hungerNum > 80);
        Assert.True(GameController._init.ToGetInstrument(2)._residueFood < 100);
        for (int i = 0; i < 1000 && Cat.GetComponent<Animator>().state != "Eat"; i++) Engine.Frame();
        Assert.InRange(Cat.transform.position.x, -2.5f, -1.5f);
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
        Find("UICanvas/CatFood(Clone)").GetComponent<CatFoodUI>().ToClick3();
        Assert.Equal("食物不够了，去买点吧", Text(HintPanel));
    }
}
