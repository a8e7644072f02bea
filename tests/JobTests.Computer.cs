/*
 * Drives the room's computer through its taskbar pages with clicks, then checks the panels, gold,
 * owned items and save fields. Every test here first plays the tutorial with the cat adopted. That
 * leaves the office job at 500 gold and the student job at 300, the starting figures the purchase
 * assertions subtract from. Most pages need one click to select an entry, then a second click on
 * it or a Yes button to buy. Prices are checked as differences in gold.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public partial class JobTests
{
    /// <summary>
    /// Prefix of the shop's item grid. Its slots are named by number, and these tests use slots 1,
    /// 7, 8 and 12.
    /// </summary>
    const string Shop = Desk + "ShopS_Panel/CommodityMask/";

    [Fact]
    public void TheComputerOpensOnePanelAtATimeAndClosesWithItsLight()
    {
        WithCat();
        // The 3 s wait lets the tutorial settle before the tap. Opening the computer logs the ad
        // line and lights the computer. By then the item table holds 12 entries.
        Run("wait 3", "tap InstrumentS/Computer", "wait 0.1");
        Assert.Contains("ad shown", Log.ToString());
        Assert.True(Shown("BackGround/Computer_Light"));
        Assert.Equal(12, GameController._init._dic.Count);
        Run("click " + Bottom + "ShopView");
        Assert.True(Shown(Desk + "ShopS_Panel"));
        // Clicking another page hides the open one, and clicking the page that is already open
        // closes it, so at most one panel shows.
        Run("click " + Bottom + "CardView");
        Assert.False(Shown(Desk + "ShopS_Panel"));
        Assert.True(Shown(Desk + "Card_Panel"));
        Run("click " + Bottom + "CardView");
        Assert.False(Shown(Desk + "Card_Panel"));
        Run("click " + Bottom + "Close");
        Assert.False(Shown(Desk));
        // The light outlasts the closed desk by about three seconds: it is still lit at 2.9 s and
        // off by 3.1 s.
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
        // The short wait lets the shop fill its grid before its labels are read.
        Run("wait 0.1");
        Assert.Equal("普通猫粮", Text(Shop + "Commodity_ScollArea/Commodity_ScollGroup/1/Name"));
        Assert.Equal("150", Text(Shop + "Commodity_ScollArea/Commodity_ScollGroup/12/priceBG/price"));
        string item = Shop + "Commodity_ScollArea/Commodity_ScollGroup/7";
        // The first click on a slot only selects it: the description fills in and the slot's image
        // turns orange (249, 88, 0).
        Run("click " + item);
        Assert.Equal("软软的猫窝，阿喵可以睡个好觉。", Text(Shop + "Commodity_Text_BG/Commodity_Text"));
        Assert.Equal(new Color(249 / 255f, 88 / 255f, 0), Colour(item + "/Image"));
        // A second click on the selected slot opens the Pay box with that item's name.
        Run("click " + item);
        Assert.Equal("猫窝", Text(Shop + "Pay/Commodity_Name"));
        Run("click " + Shop + "Pay/Buy");
        // Gold goes from 500 to 300, so item 7 costs 200, which the message repeats. A one-time
        // item then shows as owned and its button is disabled.
        Assert.Equal(300, GoldNum);
        Assert.True(GameController._init.ToGetHaveInstrument(7));
        Assert.Equal("购买成功 -200", Info);
        Assert.Equal("已拥有", Text(item + "/priceBG/price"));
        Assert.False(Find(item).GetComponent<Button>().enabled);
        Assert.False(Shown(Shop + "Pay"));

        string food = Shop + "Commodity_ScollArea/Commodity_ScollGroup/1";
        // Slot 1 is bought twice. The second purchase needs only one click because the slot is
        // still selected. Gold drops from 300 to 240, which is 30 per purchase, and the food count
        // ends at 200.
        Run("click " + food, "click " + food, "click " + Shop + "Pay/Buy", "click " + food, "click " + Shop + "Pay/Buy");
        Assert.Equal(200, GameController._init.ToGetInstrument(1)._residueFood);
        Assert.Equal(240, GoldNum);
        string bed = Shop + "Commodity_ScollArea/Commodity_ScollGroup/8";
        // With 100 gold the purchase of slot 8 is refused with the shortage hint, and the item
        // stays unowned.
        Gold._init.ToSetGold(100);
        Run("click " + bed, "click " + bed, "click " + Shop + "Pay/Buy");
        Assert.Equal("当前金钱不足！", Text(HintPanel));
        Assert.False(GameController._init.ToGetHaveInstrument(8));
        // Cancel leaves the Pay box hidden and charges nothing, so gold stays at 100.
        Run("click " + food, "click " + Shop + "Pay/Cancel");
        Assert.False(Shown(Shop + "Pay"));
        Assert.Equal(100, GoldNum);
    }

    [Fact]
    public void AdoptingTheDogFromTheComputerCostsFiveHundred()
    {
        // The student job leaves 300 gold after the tutorial and the dog costs 500. The first try
        // is refused, the pay box closes and no dog is created.
        WithCat(1);
        Open("PetView");
        Assert.Equal("已被收养", Text(Desk + "Pet_Panel/Pet_Mask/Cat/Text"));
        Run("click " + Desk + "Pet_Panel/Pet_Mask/Dog");
        Assert.Equal("阿汪", Text(Desk + "Pet_Panel/Pet_Mask/PetPay/Name"));
        Run("click " + Desk + "Pet_Panel/Pet_Mask/PetPay/Yes");
        Assert.Equal("当前金钱不足！", Text(HintPanel));
        Assert.False(Shown(Desk + "Pet_Panel/Pet_Mask/PetPay"));
        Assert.Null(Dog);
        // 300 + 200 = 500 buys the dog exactly and leaves 0. The dog is spawned, its entry is
        // disabled and its food box appears.
        Gold._init.ToAddGold(200, false);
        Run("click " + Desk + "Pet_Panel/Pet_Mask/Dog", "click " + Desk + "Pet_Panel/Pet_Mask/PetPay/Yes");
        Assert.Equal(0, GoldNum);
        Assert.NotNull(Find("PetS/Dog(Clone)"));
        // The adoption event can show either of two photos, so both are accepted.
        Assert.Contains(Sprite(Photo), new[] { "2", "30" });
        Assert.Equal("已被收养", Text(Desk + "Pet_Panel/Pet_Mask/Dog/Text"));
        Assert.False(Find(Desk + "Pet_Panel/Pet_Mask/Dog").GetComponent<Button>().enabled);
        Assert.True(Shown("InstrumentS/DogFoodBox"));
    }

    [Fact]
    public void TheLicenceCardIsBoughtOnTheCardPageAndOpensBig()
    {
        WithCat();
        Open("CardView");
        const string card = Desk + "Card_Panel/CardBG/";
        Assert.True(Shown(card + "Dog/NoPet"));
        Assert.True(Shown(card + "Cat/NoCard"));
        // The licence costs 200. It is refused at 100 gold and bought at 300, leaving 100. Buying
        // it sets the cat's card flag and shows photo 3.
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
        // The card prints the cat's _getTime as year.month.day with plain integers, so there is no
        // zero padding.
        Assert.Equal(Cat._getTime.year + "." + Cat._getTime.mouth + "." + Cat._getTime.day, Text(card + "Cat/HaveCard/getTime"));
        // Clicking the owned card opens the large card overlay, and tapping the door in the room
        // closes it.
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
        // With no dog, the dog's vaccine button is disabled, so clicking it does nothing. Clicking
        // the cat's button selects it and tints it (255, 69, 96). Selecting charges nothing, so
        // gold stays at 500.
        Assert.False(Find(vacc + "DogVacc").GetComponent<Button>().enabled);
        Run("click " + vacc + "DogVacc", "click " + vacc + "CatVacc");
        Assert.Equal(new Color(1f, 69f / 255f, 96f / 255f), Colour(vacc + "CatVacc"));
        Assert.Equal(500, GoldNum);
    }

    [Fact]
    public void ThePhotoAlbumPagesThroughTheCollectedPhotos()
    {
        WithCat();
        // The tutorial has already recorded one photo, so the list becomes [first, 3, 5]. Two
        // Right clicks from index 0 reach 5, the last photo, where Right is hidden.
        GameController._init._save._photoList.AddRange(new[] { 3, 5 });
        string first = GameController._init._save._photoList[0].ToString();
        Open("PictureView");
        const string bg = Desk + "PictureView_Panel/Picture_BG/";
        Assert.Equal(first, Sprite(bg + "Picture"));
        Assert.False(Shown(bg + "Picture_Button_Left"));
        // The frame is grey 204 by day and 153 at night. It takes the new colour after the night
        // flag is set and the page is clicked closed and open again.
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
        // An empty list must open without logging an exception and with Right hidden.
        GameController._init._save._photoList.Clear();
        Run("click " + Bottom + "PictureView", "click " + Bottom + "PictureView");
        Assert.DoesNotContain("Exception", Log.ToString());
        Assert.False(Shown(bg + "Picture_Button_Right"));
    }

    [Fact]
    public void VolumeSlidersStartAtTheSaveAndSetTheVolumes()
    {
        WithCat();
        // The sliders start from the save, with the music slider at 0.5.
        Open("Volume_Button");
        const string panel = Bottom + "Volume_Button/Volume_Panel/";
        Assert.Equal(0.5f, Find(panel + "BGMSlider").GetComponent<Slider>().value);
        // Each slide sets both the audio and the matching save field: music to 0.2, and effects to
        // 0.8 on the Other source.
        Run("slide " + panel + "BGMSlider 0.2", "slide " + panel + "SESlider 0.8");
        Assert.Equal(0.2f, AudioController._init.ToGetBGMVolume());
        Assert.Equal(0.8f, Find("AudioController/Other").GetComponent<AudioSource>().volume);
        Assert.Equal(0.2f, GameController._init._save._bgmVolume);
        Assert.Equal(0.8f, GameController._init._save._clipVolume);
    }
}
