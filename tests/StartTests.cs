/*
 * Start-up tests for the save sample, the lifecycle log of DemoAni, the loading screen and the
 * tutorial's adoption of a cat. Each test builds or starts the scene and then moves the engine on
 * with frames or timed runs before checking the log, panels, gold or files.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class StartTests
{
    [Fact]
    public void TestSaveWritesItsSampleAndReadsItBack()
    {
        Start(build: () => new GameObject("TestSave").AddComponent<TestSave>());
        Engine.Frame();
        Assert.True(File.Exists(Application.dataPath + "/Save/GameData.save"));
        // The sample is written to disk and read back, and its fields are logged one per line;
        // carriage returns are stripped so the check holds on any line ending.
        Assert.Contains("张三\n23\n", Log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void DemoAniLogsAwakeOnEnableThenStartAtTheNextFrame()
    {
        Start(build: () => new GameObject("DemoAni").AddComponent<DemoAni>());
        // Awake and OnEnable are logged while the object is built, and Start only after the next
        // frame.
        Assert.Equal("Awake\nOnEnable\n", Log.ToString().Replace("\r", ""));
        Engine.Frame();
        Assert.Equal("Awake\nOnEnable\nStart\n", Log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void NewStartFillsTheLoadingBarThenShowsTutorialPanelOne()
    {
        Start();
        Run("wait 0.5");
        Assert.True(Shown("UICanvas/Loading"));
        Assert.Equal("Indoor_Day", Find("BackGround").GetComponent<SpriteRenderer>().sprite?.name);
        Run("wait 1.5");
        // By two seconds the loading bar is gone and only the first tutorial panel is shown.
        Assert.Null(Find("UICanvas/Loading"));
        Assert.True(Shown(Tutorial + "1"));
        Assert.False(Shown(Tutorial + "2"));
    }

    [Fact]
    public void TutorialAdoptsACatThroughThePlayersInput()
    {
        Start();
        Run("wait 2", "click " + Tutorial + "1/Next", "click " + Tutorial + "2/Next");
        // Going past panel 2 without a job choice is blocked with a hint.
        Assert.Equal("先选择职业吧", Text(HintPanel));
        Run("click " + Tutorial + "2/honglingjin", "click " + Tutorial + "2/Next", "wait 0.2");
        // Choosing the honglingjin job gives 800 gold.
        Assert.Equal(800, GoldNum);
        Run("click " + Tutorial + "3/Next", "click " + Tutorial + "4/Next");
        Assert.True(Shown("BackGround/Computer_Light"));
        Run("click " + Tutorial + "5/Next");
        Assert.True(Shown(Tutorial + "5/Computer_Panel/Pet_Panel"));
        Run("click " + Tutorial + "5/Computer_Panel/Pet_Panel/Pet_Mask/Cat", "click " + Tutorial + "5/Computer_Panel/Pet_Panel/Pet_Mask/PetPay/Yes");
        // Adopting the cat costs 500, spawns it, opens its arrival event and writes the save file.
        Assert.Equal(300, GoldNum);
        Assert.NotNull(Find("PetS/Cat(Clone)"));
        Assert.True(Shown("UICanvas/OpenEvent/EventPanel"));
        Assert.Contains("阿喵来到了新家", Text(EventText));
        Assert.True(File.Exists(AllStatic.savePath));
        Assert.True(Shown(Tutorial + "6"));
        Run("click " + Tutorial + "6/Next", "click " + Tutorial + "7/Next", "wait 3.1");
        // After the last panel and three seconds, the tutorial canvas is removed and the computer
        // light is switched off.
        Assert.Null(Find("NewPlayerCanvas(Clone)"));
        Assert.False(Shown("BackGround/Computer_Light"));
    }
}
