/*
 * Holds global static values: the save file path, Resources paths for prefabs, sprites and audio,
 * a holiday table keyed by int, and mutable fields for gold and work. Every field is public and
 * writable from anywhere.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AllStatic{
    public static int[] SLeapYearCode = { 12, 5, 1, 2, 5, 0, 3, 5, 1, 4, 6, 2, 4 };
    public static int[] SNoLeapYearCode = { 12, 6, 2, 2, 5, 0, 3, 5, 1, 4, 6, 2, 4 };
    /// <summary>
    /// Starts empty.
    /// </summary>
    public static Dictionary<int, int[]> SStatutoryHoliday = new Dictionary<int, int[]>();
    /// <summary>
    /// Built from Application.persistentDataPath when the class is first used, so the save file
    /// sits in Unity's per-user writable folder.
    /// </summary>
    public static string savePath = Application.persistentDataPath + "/" + "Save.sav";
    public static string AppID = "YOUR_APP_ID";
    public static string SceanID = "YOUR_SCENE_ID";
    public static string timeURL = "http://cgi.im.qq.com/cgi-bin/cgi_svrtime";
    public static int _goldNum;
    public static AllEnum.EWork _work;
    public static string photoPath = "Photos/";
    public static string audioClipPath = "AudioClip/";
    /// <summary>
    /// Ends in an underscore, so it reads as a name prefix rather than a folder.
    /// </summary>
    public static string otherClipPath = "AudioClip/other/click_";
    /// <summary>
    /// Unlike the Resources-relative paths, this is a file-system path under Application.dataPath.
    /// </summary>
    public static string photoTxtPath = Application.dataPath + "/Txt/Photo.txt";
    public static string newPlayerPath = "UI/NewPlayerCanvas";
    public static string petPath = "Pet/";
    public static string _goOutUIPath = "UI/GoOut";
    public static string _catFoodUI = "UI/CatFood";
    public static string _dogFoodUI = "UI/DogFood";
    public static string _touchPetUIPath = "UI/TouchPetUI";
    /// <summary>
    /// Rubbishs.AddRubbish loads this prefab with Resources.Load and instantiates it.
    /// </summary>
    public static string _RubbishPath = "Rubbish/Rubbish";
    public static string _information = "UI/Information";
}
