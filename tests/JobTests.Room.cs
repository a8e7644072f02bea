/*
 * Covers saving and resuming, the room's hints and messages, the gold counter, the exit dialog,
 * background, sound, camera drag and a few standalone components. Resume writes the save, moves
 * its last session back and restarts with the save kept, so the returning-player path runs at the
 * chosen hour. Daily money and rubbish come from that path. Tests of single components pass their
 * own build to Start, adding only the objects they need.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public partial class JobTests
{
    [Fact]
    public void SaveAndResumeBringsBackPetsGoldVolumesAndTheDailyMoney()
    {
        WithCat();
        var character = Cat._petCharacter;
        // The pause writes a save, which shows up as 存档 in the captured console log.
        Run("wait 3", "pause");
        Assert.Contains("存档", Log.ToString());
        AudioController._init.ToSetBGMVolume(0.3f);
        // The game resumes 24 hours later at 10:00. The character and the 0.3 volume come from the
        // save, and the room shows the day background. The office worker's 500 grows by 150 when
        // the workday budget message shows, and by 75 otherwise.
        Resume(24, 10);
        Assert.Equal(character, Cat._petCharacter);
        Assert.Equal(0.3f, AudioController._init.ToGetBGMVolume());
        Assert.Equal("Indoor_Day", Find("BackGround").GetComponent<SpriteRenderer>().sprite.name);
        var pay = Info;
        Assert.Equal(pay == "工作日每日预算：150" ? 650 : 575, GoldNum);
        Assert.Equal("什么都没发生，又是平静的一天", Text(HintPanel));
    }

    [Fact]
    public void EventsHintsAndMessagesClose()
    {
        WithCat();
        Assert.True(Shown("UICanvas/OpenEvent/EventPanel"));
        // Close plays a closing animation: the panel is still up 0.2 s later and gone after 0.4 s.
        Run("click UICanvas/OpenEvent/EventPanel/Close", "wait 0.2");
        Assert.True(Shown("UICanvas/OpenEvent/EventPanel"));
        Run("wait 0.2");
        Assert.False(Shown("UICanvas/OpenEvent/EventPanel"));
        OpenEvent._init.ToOpenHint("提示");
        OpenEvent._init.ToOpenInformation("消息");
        // The hint stays up through 1.5 s until a mouse press closes it. The message outlives the
        // hint and is gone 0.6 s later.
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
        // The counter first settles on 500. After adding 100 it shows 555 at 0.1 s and 600 at 0.2
        // s, and the gold sound plays.
        Run("wait 1");
        Gold._init.ToAddGold(100, false);
        Run("wait 0.1");
        Assert.Equal("555", Text("UICanvas/Gold/GoldBG/GoldText"));
        Run("wait 0.1");
        Assert.Equal("600", Text("UICanvas/Gold/GoldBG/GoldText"));
        Assert.Equal("click_gold", Find("AudioController/Other").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void AStudentFindsRubbishOnANewDayAndIsPaidToPickItUp()
    {
        WithCat(1);
        // A student who comes back a day later at noon gets 80 pocket money, taking gold from 300
        // to 380, and finds five pieces of rubbish. Picking one up pays 4 on a rest day and 2
        // otherwise.
        Resume(24, 12);
        Assert.Equal("每日零花钱：80", Info);
        Assert.Equal(380, GoldNum);
        var rubbish = Find("Rubbishs").transform;
        Assert.Equal(5, rubbish.childCount);
        int pay = GameController._init.ToGetShouldRecess(GameController._init._nowTime) ? 4 : 2;
        Run("tap Rubbishs/Rubbish(Clone)");
        Assert.Equal(4, rubbish.childCount);
        Assert.Equal(380 + pay, GoldNum);
    }

    [Fact]
    public void TheBackgroundFollowsDayAndNight()
    {
        WithCat();
        // At 22:00 the night background and its light show. Switching to day hides the light.
        Resume(24, 22);
        Assert.Equal("Indoor_Night", Find("BackGround").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Shown("BackGround/Indoor_Night_Light"));
        BackGround._init.ToSetBackGround_Day();
        Assert.False(Shown("BackGround/Indoor_Night_Light"));
        // After a cloned BackGround has run one frame, only one BackGround remains.
        Object.Instantiate(Find("BackGround"));
        Run("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<BackGround>());
    }

    [Fact]
    public void SoundsPlayForPetsClicksDoorsAndTheMusicReplays()
    {
        WithCat();
        string Clip() => Find("AudioController/Other").GetComponent<AudioSource>().clip.name;
        // The door opening, the door closing and then the UI click each play their clip on the
        // Other source.
        Run("tap InstrumentS/Door");
        Assert.Equal("click_door_open", Clip());
        Run("click UICanvas/GoOut(Clone)/CatGoOut");
        Assert.Equal("click_door_close", Clip());
        Run("tap InstrumentS/Computer", "click " + Bottom + "ShopView");
        Assert.Equal("click_ui", Clip());
        var bgm = Find("AudioController/BGM").GetComponent<AudioSource>();
        // Background music is not playing at first and has started by 240 s. After a cloned
        // AudioController runs one frame, only one remains.
        Assert.False(bgm.isPlaying);
        Run("wait 240");
        Assert.True(bgm.isPlaying);
        Object.Instantiate(Find("AudioController"));
        Run("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<AudioController>());
    }

    [Fact]
    public void ExitSavesAndAsksThenQuits()
    {
        WithCat();
        Run("wait 3");
        // With the save deleted, a tap on Exit opens the dialog without writing a save. After an
        // explicit save, No closes the dialog and holding Exit opens it again.
        File.Delete(AllStatic.savePath);
        Run("tap InstrumentS/Exit");
        Assert.False(File.Exists(AllStatic.savePath));
        GameController._init.ToWriteSave();
        Run("click UICanvas/OpenEvent/ExitGameUI/No", "hold InstrumentS/Exit");
        Assert.Contains("存档", Log.ToString());
        Assert.True(Shown("UICanvas/OpenEvent/ExitGameUI"));
        Run("click UICanvas/OpenEvent/ExitGameUI/No");
        Assert.False(Shown("UICanvas/OpenEvent/ExitGameUI"));
        // Yes in the dialog quits the engine.
        Run("tap InstrumentS/Exit", "click UICanvas/OpenEvent/ExitGameUI/Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ADragMovesTheCameraWithinItsBoundsAndUIReachesNoObject()
    {
        WithCat();
        var cam = Find("Main Camera").transform;
        // Moves the cat away from the centre, and the Close click must not open the touch popup.
        Cat.transform.position = new Vector3(0, -0.4f, 0);
        Run("click UICanvas/OpenEvent/EventPanel/Close");
        Assert.Null(Find("UICanvas/TouchPetUI(Clone)"));
        // A small swipe leaves the camera between x -4 and -2. Large swipes clamp it at -9.5 and
        // 6.
        Run("swipe 0.5", "wait 1");
        Assert.InRange(cam.position.x, -4f, -2f);
        Run("swipe 100", "wait 1");
        Assert.Equal(-9.5f, cam.position.x);
        Run("swipe -100", "wait 1", "swipe -100", "wait 1");
        Assert.Equal(6f, cam.position.x);
        // A touch that begins at (640, 700) leaves the camera at 6.
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(640, 700) });
        Engine.Frame();
        Assert.Equal(6f, cam.position.x);
    }

    [Fact]
    public void KeyBRefillsTheFoodsOnceTheItemTableIsLoaded()
    {
        WithCat();
        // Before the computer has loaded the item table, B does nothing. Afterwards it sets foods
        // 1 to 6 to their table amount, and a second press leaves food 1 at 200.
        Run("key B");
        Assert.False(GameController._init.ToGetHaveInstrument(1));
        Run("tap InstrumentS/Computer", "wait 0.1", "key B");
        for (int id = 1; id <= 6; id++) Assert.Equal(GameController._init._dic[id]._newResidueFood, GameController._init.ToGetInstrument(id)._residueFood);
        Run("key B");
        Assert.Equal(200, GameController._init.ToGetInstrument(1)._residueFood);
    }

    [Fact]
    public void TheJobChoicePanelConfirmsOnTheSecondTap()
    {
        SelectWork select = null;
        Start(build: () =>
        {
            Scene.Build();
            var go = new GameObject("SelectWork", typeof(RectTransform));
            go.transform.SetParent(GameObject.Find("UICanvas").transform);
            select = go.AddComponent<SelectWork>();
            go.AddComponent<Animator>().AddEvent("WorkClose", 0.5f, "ToDestoryThis");
            new GameObject("honglingjin", typeof(RectTransform)).AddComponent<Image>().transform.SetParent(go.transform);
            new GameObject("lingdai", typeof(RectTransform)).AddComponent<Image>().transform.SetParent(go.transform);
            var confirm = new GameObject("confirmBG", typeof(RectTransform));
            confirm.transform.SetParent(go.transform);
            confirm.AddComponent<workConfirm>();
            new GameObject("workName", typeof(RectTransform)).AddComponent<Text>().transform.SetParent(confirm.transform);
            confirm.SetActive(false);
        });
        Run("wait 0.1");
        // The first call dims lingdai to half grey without confirming. The second opens the
        // confirm box with the job name. Yes then sets Office and 700 gold.
        select.ToSetLingdaiColor();
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Find("UICanvas/SelectWork/lingdai").GetComponent<Image>().color);
        Assert.False(Shown("UICanvas/SelectWork/confirmBG"));
        select.ToSetLingdaiColor();
        Assert.Equal("领带", Text("UICanvas/SelectWork/confirmBG/workName"));
        Find("UICanvas/SelectWork/confirmBG").GetComponent<workConfirm>().ToYes();
        Assert.Equal(AllEnum.EWork.Office, GameController._init._save._work);
        Assert.Equal(700, GoldNum);
        // The close animation's event removes the panel within 0.6 s.
        Run("wait 0.6");
        Assert.Null(Find("UICanvas/SelectWork"));
    }

    [Fact]
    public void TheClockComponentLogsAHoliday()
    {
        GetTime clock = null;
        Start(build: () =>
        {
            Scene.Build();
            var go = new GameObject("Clock");
            go.AddComponent<Text>();
            clock = go.AddComponent<GetTime>();
            // An unreachable time URL makes the clock fall back to the system time, with the
            // offline prefix.
            clock.timeURL = "file:///nonexistent";
        });
        Run("wait 0.1");
        Assert.StartsWith("\n没有连接到网络服务器\n系统时间：", clock.txt.text);
        // Start emptied the holiday table, so the pair (10, 8) logs nothing and (10, 1) logs the
        // holiday line.
        clock.ToGetShouldRecess(10, 8);
        Assert.DoesNotContain("今天是法定节假日", Log.ToString());
        clock.ToGetShouldRecess(10, 1);
        Assert.Contains("今天是法定节假日，应该放假休息", Log.ToString());
    }

    [Fact]
    public void DecorationsAnimateMoveAndFireOnce()
    {
        PicAnimation pic = null;
        PicMove move = null;
        LiuXing star = null;
        PetMood mood = null;
        var a = new Sprite { name = "a" };
        var b = new Sprite { name = "b" };
        var c = new Sprite { name = "c" };
        Start(build: () =>
        {
            var go = new GameObject("Pic");
            go.AddComponent<SpriteRenderer>();
            pic = go.AddComponent<PicAnimation>();
            pic._sprites = new[] { a, b };
            pic._nexSprites = new[] { c };
            move = new GameObject("Move").AddComponent<PicMove>();
            star = new GameObject("LiuXing").AddComponent<LiuXing>();
            star.gameObject.AddComponent<Animator>();
            mood = new GameObject("Mood").AddComponent<PetMood>();
            mood.gameObject.AddComponent<Animator>();
        });
        var shown = new HashSet<string>();
        Run("wait 0.2");
        // Twenty frames show both a and b. Mouse presses then bring in c.
        for (int i = 0; i < 20; i++) { Engine.Frame(); shown.Add(pic.GetComponent<SpriteRenderer>().sprite.name); }
        Assert.Equal(new HashSet<string> { "a", "b" }, shown);
        for (int i = 0; i < 40; i++) { Run("mouse 0"); shown.Add(pic.GetComponent<SpriteRenderer>().sprite.name); }
        Assert.Contains("c", shown);

        // After 4.2 s the mover is left of x = 4 and turned 180° about y.
        Run("wait 4.2");
        Assert.True(move.transform.position.x < 4f);
        Assert.Equal(180f, move.transform.rotation.eulerAngles.y);

        // After ToSetNum the shooting star fires between 1.9 s and 7.1 s, and not again in the
        // next 8 s.
        star.ToSetNum();
        var ani = star.GetComponent<Animator>();
        Run("wait 1.9");
        Assert.Null(ani.state);
        Run("wait 5.2");
        Assert.Equal("LiuXing", ani.state);
        ani.state = null;
        Run("wait 8");
        Assert.Null(ani.state);

        // A mood set while another mood is showing is ignored. After 3.1 s a new mood shows.
        mood.ToSetMood(AllEnum.EPetMood.Happy);
        mood.ToSetMood(AllEnum.EPetMood.ShengQi);
        Assert.Equal("Happy", mood.GetComponent<Animator>().state);
        Run("wait 3.1");
        mood.ToSetMood(AllEnum.EPetMood.ShengQi);
        Assert.Equal("ShengQi", mood.GetComponent<Animator>().state);
    }
}
