/*
 * UI tests that click, tap or wait through the scene to check the cooldowns for bath and
 * vaccination, the leash rule for going out, and the thief event chance. They also cover the
 * GetTime clock reading a time from a file URL and a tap on empty floor. Gold starts at 500, and
 * each service charges only when its cooldown has passed, which the tests check by the gold left
 * and the photo shown.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SlipTests
{
    const string Clean = Desk + "CleanView_Panel/CleanBG/CatClean";
    const string Vacc = Desk + "HospitalView_Panel/VaccBG/CatVacc";

    [Fact]
    public void BathCooldownCountsFromTheLastBath()
    {
        WithCat();
        Open("CleanView");
        Cat._lastCleanTime = Ago(24 * 20);
        Cat._lastVaccinationTime = Ago(1);
        Run("click " + Clean, "click " + Clean);
        // Twenty days since the bath, the bath goes ahead for 100 gold and shows photo 7.
        Assert.Equal(400, GoldNum);
        Assert.Equal("7", Sprite(Photo));
        Cat._lastCleanTime = Ago(40);
        // Forty hours after a bath, health reads 90, as in the rule tests.
        Assert.Equal(90, Cat.ToAddHealthNum(0));
        Cat._lastVaccinationTime = Ago(24 * 40);
        Run("click " + Clean, "click " + Clean);
        // The vaccination time is moved far back, so the refusal can only come from the bath that
        // was just given; no gold is taken.
        Assert.Equal("宠物洗澡太频繁也有损害！", Text(HintPanel));
        Assert.Equal(400, GoldNum);
    }

    [Fact]
    public void VaccinationIsRefusedWithinThirtyDays()
    {
        WithCat();
        Open("HospitalView");
        Cat._lastVaccinationTime = Ago(24 * 29);
        Run("click " + Vacc, "click " + Vacc);
        Assert.Equal("阿喵距离上次接种疫苗还不到30天！", Text(HintPanel));
        // Twenty-nine days is refused and no gold is taken.
        Assert.Equal(500, GoldNum);
        Cat._lastVaccinationTime = Ago(24 * 31);
        Run("click " + Vacc, "click " + Vacc);
        // Thirty-one days goes ahead for 300 gold and shows photo 5.
        Assert.Equal(200, GoldNum);
        Assert.Equal("5", Sprite(Photo));
    }

    [Fact]
    public void GoingOutNeedsALeashForTheCatAndForBoth()
    {
        WithCat();
        AddDog();
        Cat.ToAddCard();
        Dog.ToAddCard();
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/CatGoOut");
        // With no leash, going out alone and going out together each give a hint.
        Assert.Equal("买条牵引绳再出门吧", Text(HintPanel));
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/AllGoOut");
        Assert.Equal("没有牵引绳不能带宠物出去！", Text(HintPanel));
        // An instrument with ID 10 and stock 1 is added, and after that both ways of going out are
        // allowed.
        GameController._init.ToAddNew(new InstrumentDic { _ID = 10, _residueFood = 1 });
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/CatGoOut");
        Assert.Equal("阿喵一路上都紧紧得跟着你", Text(HintPanel));
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/AllGoOut");
        Assert.Equal("阿喵和阿汪很高兴", Text(HintPanel));
        Assert.Equal(System.DateTime.Now.Hour, Dog._lastPlayTime.hour);
        var walked = Dog._lastPlayTime = Ago(1);
        Cat._lastPlayTime = Ago(9);
        // The dog went out an hour ago and the cat nine hours ago. Only the cat's play time is
        // moved to now, and the dog's stays as it was.
        Run("tap InstrumentS/Door", "click UICanvas/GoOut(Clone)/AllGoOut");
        Assert.Equal(System.DateTime.Now.Hour, Cat._lastPlayTime.hour);
        Assert.Equal(walked, Dog._lastPlayTime);
    }

    [Fact]
    public void ThiefEventDoublesTheCatsChanceWhileItsPhotoIsMissing()
    {
        WithCat();
        Hour(17);
        Cat._petCharacter = AllEnum.EPetCharacter.Lazy;
        Cat._affinity = 80;
        var photos = GameController._init._save._photoList;
        int hits = 0;
        for (int i = 0; i < 400; i++)
        {
            GameController._init._save._lastEventTime = Ago(3);
            OpenEvent._init.ToStartGameRandomEvent();
            // Removing photo 25 after each hit keeps it missing, so every roll runs with the
            // doubled chance.
            if (photos.Remove(25)) hits++;
        }
        // 5 * 3 * 2 = 30: 31 rolls of 100 (124 of 400); without the doubling 16 (64 of 400).
        Assert.InRange(hits, 95, 160);
    }

    [Fact]
    public void GetTimeShowsTheTimeFromItsUrlOrTheSystemClock()
    {
        string good = Path.GetTempFileName(), bad = Path.GetTempFileName();
        File.WriteAllText(good, "2024-02-10 08:30:00");
        File.WriteAllText(bad, "no time here");
        foreach (var file in new[] { good, bad })
        {
            GetTime clock = null;
            Start(build: () =>
            {
                var go = new GameObject("Clock");
                go.AddComponent<Text>();
                clock = go.AddComponent<GetTime>();
                // The clock reads its time from the temporary file through a file URL.
                clock.timeURL = "file://" + file;
            });
            Engine.Frame();
            if (file == good)
            {
                Assert.Equal("\n网络时间：2024年2月10日 8:30:0", clock.txt.text);
                // A readable time is shown with the network-time prefix, and the weekday is worked
                // out from it.
                Assert.Equal(AllEnum.EWeek.Saturday, clock._todayWeek);
            }
            else Assert.StartsWith("\n时间格式出现了错误\n系统时间：" + System.DateTime.Now.Year + "年", clock.txt.text);
        }
    }

    [Fact]
    public void ATapOnEmptyFloorLeavesTouchHandlingWorking()
    {
        Start();
        Run("wait 2", "tap PetS", "wait 1", "tap InstrumentS/Exit");
        // Tapping the pet layer with no pet must not log an exception, so the later tap on Exit
        // still opens the exit dialog.
        Assert.DoesNotContain("Exception", Log.ToString());
        Assert.True(Shown("UICanvas/OpenEvent/ExitGameUI"));
    }
}
