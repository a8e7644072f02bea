/*
 * Rule tests that drive pet and controller methods directly after WithCat() and check hunger,
 * affinity, health, action value, instrument stock and start-of-game events against numbers worked
 * out from hours set with Ago. Most tests change the cat's timestamps and then read the value back
 * through the same method that recalculates it. The event test shares one photo list across its
 * stages and resets _lastEventTime before each roll. It runs its random rolls in loops until the
 * wanted photo appears or a cap is reached.
 */
using Xunit;
using static Game;

public class RuleTests
{
    [Fact]
    public void HungerFallsEightAnHourFromItsMaximum()
    {
        WithCat();
        Cat._lastEatTime = Ago(3);
        // Three hours since eating reads 56, which is 24 below the starting value, 8 per hour.
        Assert.Equal(56, Cat.ToSetHungerNum(0));
        // A second argument sets the value outright, so 10 comes back unchanged.
        Assert.Equal(10, Cat.ToSetHungerNum(0, 10));
    }

    [Fact]
    public void HungerReadsTheSameUntilAWalkLowersIt()
    {
        WithCat();
        // The pet is edited in the written save rather than on the live object, so the values go
        // through loading when Start(true) reads them back.
        GameController._init.ToWriteSave();
        var save = (SaveList)IOHelper.GetData(AllStatic.savePath, typeof(SaveList));
        var pet = save._myPetListNum[0];
        pet._lastEatTime = Ago(4);
        pet._hungerMax = 100;
        save._myPetListNum[0] = pet;
        IOHelper.SetData(AllStatic.savePath, save);
        Start(true);
        Run("wait 2");
        // With a maximum of 100, four hours since eating gives 100 - 32 = 68, again 8 per hour.
        Assert.Equal(68, Cat.ToSetHungerNum(0));
        Run("wait 90");
        // Ninety seconds of play must not move the value, so it does not drift while the game
        // runs.
        Assert.Equal(68, Cat.ToSetHungerNum(0));
        Assert.NotEqual("Hunger", Cat.transform.Find("Mood").GetComponent<UnityEngine.Animator>().state);
        Cat.ToGoOut();
        // Going out takes 5 off, 68 to 63, and the second read shows the drop is kept.
        Assert.Equal(63, Cat.ToSetHungerNum(0));
        Assert.Equal(63, Cat.ToSetHungerNum(0));
    }

    [Fact]
    public void AffinityGrowsWithTimeOwnedAndFallsWhenStarving()
    {
        WithCat();
        Cat._getTime = Ago(300);
        Cat._affinityChange = 0;
        // With _affinityChange cleared and 300 hours owned, the value reads 50.
        Assert.Equal(50, Cat.ToAddAffinity(0));
        Cat.ToSetHungerNum(0, 0);
        Cat._lastEatTime = Ago(60);
        // Adding 5 while starving for 60 hours gives 43, so 12 is taken off: 50 + 5 - 12.
        Assert.Equal(43, Cat.ToAddAffinity(5));
        // A large addition stops at 100.
        Assert.Equal(100, Cat.ToAddAffinity(200));
    }

    [Fact]
    public void HealthFallsAPointEveryFourHoursSinceTheBath()
    {
        WithCat();
        Cat._lastCleanTime = Ago(40);
        Cat._healthChange = 0;
        // Forty hours since the bath is ten four-hour steps, so the value reads 90.
        Assert.Equal(90, Cat.ToAddHealthNum(0));
        Assert.Equal(85, Cat.ToAddHealthNum(-5));
        Cat._lastCleanTime = new TimeStruct();
        // With an empty bath time and 70 added, the value reads 70.
        Assert.Equal(70, Cat.ToAddHealthNum(70));
    }

    [Fact]
    public void ActionValueComesFromSpeciesCharacterMoodHealthAndHunger()
    {
        WithCat();
        var pet = Cat;
        pet._moodNum = 60;
        pet._healthNum = 100;
        pet._hungerNum = 80;
        pet._petCharacter = AllEnum.EPetCharacter.Lazy;
        // A lazy cat with these stats reads 1, and an added 5 is kept on top of that.
        Assert.Equal(1, pet.ToSetActionNum(0));
        Assert.Equal(6, pet.ToSetActionNum(5));
        pet._species = AllEnum.EPet.Dog;
        pet._healthNum = 40;
        pet._hungerNum = 20;
        // After the switch to a dog with lower health and hunger, the expected sum is 3.
        Assert.Equal(40 - 50 + 12 - 15 + 16, pet.ToSetActionNum(0));
        pet._petCharacter = AllEnum.EPetCharacter.Vivacious;
        // A vivacious dog with the same stats reads 100.
        Assert.Equal(100, pet.ToSetActionNum(0));
    }

    [Fact]
    public void StockIsAddedRefilledAndRemovedWhenItRunsOut()
    {
        WithCat();
        var gc = GameController._init;
        var food = new InstrumentDic { _ID = 1, _newResidueFood = 100 };
        gc.ToAddNew(food);
        // Adding the same item twice stacks its stock to 200 instead of making a second entry.
        gc.ToAddNew(food);
        Assert.Equal(200, gc.ToGetInstrument(1)._residueFood);
        // Taking 150 from 200 is fully met, giving a ratio of 1 and leaving 50.
        Assert.Equal(1f, gc.ToSetHungerRatio(gc.ToGetInstrument(1), 150));
        Assert.Equal(50, gc.ToGetInstrument(1)._residueFood);
        // Asking 100 of the remaining 50 gives half, 0.5, and the empty item is removed; looking
        // it up then returns an entry with ID -1.
        Assert.Equal(0.5f, gc.ToSetHungerRatio(gc.ToGetInstrument(1), 100));
        Assert.False(gc.ToGetHaveInstrument(1));
        Assert.Equal(-1, gc.ToGetInstrument(1)._ID);
        gc.ToAddNew(food);
        // Setting the stock 100 below zero gives 0 and removes the item as well.
        Assert.Equal(0, gc.ToSetResidueFood(gc.ToGetInstrument(1), -100));
        Assert.False(gc.ToGetHaveInstrument(1));
    }

    [Fact]
    public void StartOfGameEventsFollowTimeAffinityAndFamily()
    {
        WithCat();
        var save = GameController._init._save;
        var photos = save._photoList;
        GameController._init._save._lastEventTime = Ago(1);
        OpenEvent._init.ToStartGameRandomEvent();
        // One hour since the last event is too soon, so only the calm-day hint is shown.
        Assert.Equal("什么都没发生，又是平静的一天", Text(HintPanel));

        GameController._init._save._lastEventTime = Ago(3);
        GameController._init._save._lastTime = Ago(40);
        OpenEvent._init.ToStartGameRandomEvent();
        // Forty hours away gives photo 27 and stamps the event time with the current hour.
        Assert.Contains(27, photos);
        Assert.Equal(System.DateTime.Now.Hour, GameController._init._save._lastEventTime.hour);
        GameController._init._save._lastTime = Ago(1);

        GameController._init._nowIsNight = AllEnum.EJudge.True;
        // At night with zero affinity the roll is random, so it is repeated up to 100 times until
        // photo 9 appears.
        for (int i = 0; i < 100 && !photos.Contains(9); i++)
        {
            Cat._affinity = 0;
            GameController._init._save._lastEventTime = Ago(3);
            OpenEvent._init.ToStartGameRandomEvent();
        }
        Assert.Contains(9, photos);
        GameController._init._nowIsNight = AllEnum.EJudge.Balance;

        AddDog();
        Hour(7);
        Gold._init.ToSetGold(1000);
        // With a dog, hour 7, 1000 gold and both affinities at 95, up to 200 rolls are made until
        // photo 16 appears. Photo 13 must also have appeared, and 100 gold must have been lost.
        for (int i = 0; i < 200 && !photos.Contains(16); i++)
        {
            Cat._affinity = Dog._affinity = 95;
            GameController._init._save._lastEventTime = Ago(3);
            OpenEvent._init.ToStartGameRandomEvent();
        }
        Assert.Contains(13, photos);
        Assert.Contains(16, photos);
        Assert.Equal(900, GoldNum);
        Assert.Equal("损失 100", Info);
    }
}
