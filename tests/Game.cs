using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene afresh and drives it with the example's own commands.</summary>
public static class Game
{
    public static StringWriter Log;
    public const string Tutorial = "NewPlayerCanvas(Clone)/NewPlayerPanel/";
    public const string Desk = "Canvas/Computer_Panel/";
    public const string Bottom = Desk + "Computer_Desktop/Computer_Bottom/";
    public const string Photo = "UICanvas/OpenEvent/EventPanel/EventPhoto";
    public const string HintPanel = "UICanvas/OpenEvent/HintPanel";
    public const string EventText = "UICanvas/OpenEvent/EventPanel/EventTextBG/EventText";

    /// <summary>A fresh scene: no save unless keepSave, the holiday table empty as at launch.</summary>
    public static void Start(bool keepSave = false, System.Action build = null)
    {
        Hour(10);
        Random.InitState(1);
        Engine.Unload();
        AllStatic.SStatutoryHoliday.Clear();
        if (!keepSave) File.Delete(AllStatic.savePath);
        Log = new StringWriter();
        System.Console.SetOut(Log);
        Engine.LoadScene(build ?? Scene.Build);
    }

    /// <summary>Sets the local clock's hour through the time zone, since the scripts read DateTime.Now.</summary>
    public static void Hour(int hour)
    {
        int off = ((hour - System.DateTime.UtcNow.Hour) % 24 + 24) % 24;
        if (off > 14) off -= 24;
        System.Environment.SetEnvironmentVariable("TZ", off == 0 ? "Etc/GMT" : "Etc/GMT" + (off > 0 ? "-" : "+") + System.Math.Abs(off));
        System.TimeZoneInfo.ClearCachedData();
    }

    /// <summary>The local time that many hours ago.</summary>
    public static TimeStruct Ago(double hours)
    {
        var t = System.DateTime.Now.AddHours(-hours);
        return new TimeStruct { year = t.Year, mouth = t.Month, day = t.Day, hour = t.Hour, min = t.Minute, sec = t.Second };
    }

    public static object Field(object o, string name)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) is var f && f != null) return f.GetValue(o);
        return null;
    }

    public static Pet Cat => GameController._init.ToGetPet(AllEnum.EPet.Cat);
    public static Pet Dog => GameController._init.ToGetPet(AllEnum.EPet.Dog);

    /// <summary>Adopts the dog from the computer's pet page (500 gold).</summary>
    public static void AddDog()
    {
        Open("PetView");
        Run("click " + Desk + "Pet_Panel/Pet_Mask/Dog", "click " + Desk + "Pet_Panel/Pet_Mask/PetPay/Yes",
            "click " + Bottom + "Close", "wait 0.1");
    }

    public static void Run(params string[] commands)
    {
        foreach (var c in commands) Commands.Run(c);
    }

    public static GameObject Find(string path) => Commands.Find(path);
    public static bool Shown(string path) => Find(path) is GameObject go && go.activeInHierarchy;
    public static string Text(string path) => Find(path).GetComponent<Text>().text;
    public static Color Colour(string path) => Find(path).GetComponent<Image>().color;
    public static string Sprite(string path) => Find(path).GetComponent<Image>().sprite?.name;
    /// <summary>The newest information message.</summary>
    public static string Info
    {
        get
        {
            var ev = Find("UICanvas/OpenEvent").transform;
            for (int i = ev.childCount - 1; i >= 0; i--)
                if (ev.GetChild(i).name == "Information(Clone)") return ev.GetChild(i).GetComponent<Text>().text;
            return null;
        }
    }
    public static int GoldNum => global::Gold._init._GoldNum;

    /// <summary>A new game through the tutorial: job 1 student or 2 office, the cat adopted, the tutorial closed.</summary>
    public static void WithCat(int job = 2)
    {
        Start();
        Run("wait 2", "click " + Tutorial + "1/Next", "click " + Tutorial + "2/" + (job == 1 ? "honglingjin" : "lingdai"),
            "click " + Tutorial + "2/Next", "click " + Tutorial + "3/Next", "click " + Tutorial + "4/Next", "click " + Tutorial + "5/Next",
            "click " + Tutorial + "5/Computer_Panel/Pet_Panel/Pet_Mask/Cat", "click " + Tutorial + "5/Computer_Panel/Pet_Panel/Pet_Mask/PetPay/Yes",
            "click " + Tutorial + "6/Next", "click " + Tutorial + "7/Next", "wait 0.1");
    }

    /// <summary>Saves, moves the save's last session back that many hours and starts again with it at that hour.</summary>
    public static void Resume(double hoursAgo, int hour)
    {
        GameController._init.ToWriteSave();
        var save = (SaveList)IOHelper.GetData(AllStatic.savePath, typeof(SaveList));
        save._lastTime = Ago(hoursAgo);
        IOHelper.SetData(AllStatic.savePath, save);
        Start(true);
        Hour(hour);
        Run("wait 2");
    }

    /// <summary>Opens the computer by a tap and one of its taskbar pages by a click.</summary>
    public static void Open(string view)
    {
        Run("tap InstrumentS/Computer", "wait 0.1", "click " + Bottom + view);
    }
}
