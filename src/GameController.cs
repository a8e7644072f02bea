/*
 * Runs as a single persistent game manager that loads or starts a game, tracks the clock, and
 * keeps the save data in step with the scene. Start resets the save lists and reads the device
 * time. If a save file exists it is deserialized and ToSetScene rebuilds pets, gold, the daily
 * allowance, volumes and the day or night background; otherwise the new-player panel is prepared.
 * Each loading step adds to _loadingNum. The date helpers convert between dates and day-of-year
 * numbers and measure hour gaps. The instrument helpers keep _save._instrumentList keyed by _ID as
 * food is added and used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static AllEnum;
using UnityEngine.UI;

/// <summary>
/// 总管理器
/// 记录游戏中的信息
/// </summary>

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Only the first instance to wake is stored here; a later instance leaves it unchanged.
    /// </summary>
    public static GameController _init;
    /// <summary>
    /// Set in Start from the device clock at launch, and copied into _save._lastTime on every
    /// write.
    /// </summary>
    public TimeStruct _logInTime;           //记录玩家退出游戏的时间
    public bool _isUpdateTime;              //是否初始化时间
    public EWeek _todayWeek;
    /// <summary>
    /// Grows by a/100 per ToAddLoadingNum call, so it counts in fractions of 1, not percent.
    /// </summary>
    public float _loadingNum;               //记录加载进度  到100 方可跳转
    /// <summary>
    /// Filled by ToSetPet, ToAddPet or ToFindPet; ToWriteSave turns it back into save structs.
    /// </summary>
    public List<Pet> _petList;
    /// <summary>
    /// Update indexes keys 1 to 6 directly, so all six must be present when B is pressed.
    /// </summary>
    public Dictionary<int, InstrumentDic> _dic;
    public Dictionary<string, string> _photoTxtDic;
    public SaveList _save;
    /// <summary>
    /// Seconds since this object started updating; ToCanWriteSave will not write before it reaches
    /// 3.
    /// </summary>
    public float _timer;

    void Awake()
    {
        // DontDestroyOnLoad runs for every instance, whether or not it became _init.
        if (_init == null)
            _init = this;

        DontDestroyOnLoad(this);
        // Fills the holiday table before anything reads it; the table is keyed by month, so
        // running this twice would hit duplicate keys.
        ToAddStatutoryHoliday();
        ToInitAD();
    }

    private RectTransform newPlayerCon;

    void Start()
    {
        // Starts a fresh game with empty lists so the instrument and pet lookups work before any
        // save is read.
        _save._instrumentList = new List<InstrumentDic>();
        _save._myPetListNum = new List<PetStruct>();
        _save._photoList = new List<int>();

        _loadingNum = 0.0f;
        // The first call stores launch time without touching progress; the second refreshes
        // _nowTime and adds 20 to the loading progress.
        _logInTime = ToNoNetGetTime(false);
        ToNoNetGetTime(true);

        // Whether the save file exists decides the path: returning player or new player.
        if(System.IO.File.Exists(AllStatic.savePath))
        {
            StartCoroutine(ReadSave());
        }
        else
        {
            StartCoroutine(LoadSlider());

            // A new player gets half volume for both channels; a saved game uses its stored
            // volumes in ToSetScene.
            AudioController._init.ToSetBGMVolume(.5f);
            AudioController._init.ToSetClipVolume(.5f);
        }

        _photoTxtDic = new Dictionary<string, string>();
        // The photo text is read in the background, so _photoTxtDic stays empty until LoadPhoto
        // finishes.
        StartCoroutine(LoadPhoto());
    }

    void OnApplicationPause()
    {
        ToCanWriteSave();
    }

    /// <summary>
    /// Writes only when a save file already exists and at least 3 seconds have run, so an early
    /// pause during loading does not overwrite the save.
    /// </summary>
    public void ToCanWriteSave()
    {
        if (System.IO.File.Exists(AllStatic.savePath) && _timer >= 3f)
        {
            ToWriteSave();
        }
    }

    public TimeStruct _nowTime = new TimeStruct();            //记录当前时间

    void Update()
    {
        _timer += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.B))
        {
            // IDs 1 to 6: an owned instrument gets its _newResidueFood added to the stored amount;
            // a missing one is created through ToAddNew.
            for (int i = 1; i <= 6; i++)
            {
                if (ToGetHaveInstrument(i))
                {
                    ToSetResidueFood(_dic[i], _dic[i]._newResidueFood);
                }
                else
                {
                    ToAddNew(_dic[i]);
                }
            }
        }
    }
   
    /// <summary>
    /// New-player loading: 30 comes from ReadNewPlayer, then 45 and 100 after half-second waits.
    /// </summary>
    private IEnumerator LoadSlider()
    {
        ReadNewPlayer();

        yield return new WaitForSeconds(.5f);
        ToAddLoadingNum(45);

        yield return new WaitForSeconds(.5f);
        ToAddLoadingNum(100);
    }

    private void ReadNewPlayer()
    {
        // Kept hidden in newPlayerCon until ToLoadOver activates it.
        var t = Instantiate(Resources.Load<RectTransform>(AllStatic.newPlayerPath));
        t.transform.position = Vector3.zero;
        newPlayerCon = t;

        ToAddLoadingNum(30);
    }

    private void ToInitAD()
    {
        // Any exception from the ad SDK is logged and swallowed, so startup carries on without
        // ads.
        try
        {
            Together.TGSDK.Initialize(AllStatic.AppID);
            Together.TGSDK.PreloadAd();
        }
        catch
        {
            Debug.Log("广告初始化出错");
        }
    }
    public void ToOpenAD()
    {
        // Shows an ad only when the SDK reports one ready for the configured scene ID.
        if(Together.TGSDK.CouldShowAd(AllStatic.SceanID))
            Together.TGSDK.ShowAd(AllStatic.SceanID);
    }

    private IEnumerator ReadSave()
    {
        ToReadSave(true);

        yield return new WaitForSeconds(.5f);
        ToAddLoadingNum(35);

        ToSetScene(_save);
    }

    public SaveList ToGetSave()
    {
        return _save;
    }

    private SaveList ToReadSave(bool isLoad)
    {
        _save._instrumentList = new List<InstrumentDic>();
        _save._myPetListNum = new List<PetStruct>();
        _save._photoList = new List<int>();
        // Replaces _save with whatever IOHelper deserializes from the save path. The lists
        // assigned just above apply only until this line.
        _save = (SaveList)IOHelper.GetData(AllStatic.savePath, typeof(SaveList));

        if (isLoad)
        {
            ToAddLoadingNum(20f);
        }

        return _save;
    }

    /// <summary>
    /// Reads _save rather than the save argument.
    /// </summary>
    public void ToSetScene(SaveList save)
    {
        foreach (var t in _save._myPetListNum)
        {
            ToSetPet(t);
        }
        Gold._init.ToSetGold(_save.GoldNum);

        // ToGetDayNum ignores the year, so a new day is detected only when the day-of-year numbers
        // differ. This call also refreshes _nowTime for the holiday check.
        if (ToGetDayNum(_save._lastTime) != ToGetDayNum(ToNoNetGetTime(false)))
        {
            switch (_save._work)
            {
                // Office pays 75 on a weekend or listed holiday and 150 otherwise. Student pays 80
                // and resets rubbish. Any other job gets 80 with no message.
                case EWork.Office:
                    if (ToGetShouldRecess(_nowTime))
                    {
                        Gold._init.ToAddGold(75, false);
                        OpenEvent._init.ToOpenInformation("节假日预算减半：75");
                    }
                    else
                    {
                        Gold._init.ToAddGold(150, false);
                        OpenEvent._init.ToOpenInformation("工作日每日预算：150");
                    }
                    break;
                case EWork.Student:
                    Gold._init.ToAddGold(80, false);
                    OpenEvent._init.ToOpenInformation("每日零花钱：80");
                    Rubbishs._init.ToSetRubbish();
                    break;
                default:
                    Gold._init.ToAddGold(80, false);
                    break;
            }
        }

        AudioController._init.ToSetBGMVolume(_save._bgmVolume);
        AudioController._init.ToSetClipVolume(_save._clipVolume);

        // Chooses the background from _nowTime's hour, or from the _nowIsNight override.
        if (ToTimeIsDark() == false)
            BackGround._init.ToSetBackGround_Day();
        else
            BackGround._init.ToSetBackGround_Night();

        // Adds a full 1.0, so loading passes 1 here whatever it was before.
        ToAddLoadingNum(100f);
    }

    public void ToWriteSave()
    {
        Debug.Log("存档");

        _save.GoldNum = Gold._init._GoldNum;
        // The pet list is rebuilt from the live Pet objects, so pets removed from _petList drop
        // out of the save.
        _save._myPetListNum.Clear();
        foreach (var t in _petList)
        {
            _save._myPetListNum.Add(t.ToWriteStruct());
        }
        // Stores the launch time, not the moment of writing, as the last time played.
        _save._lastTime = _logInTime;
        IOHelper.SetData(AllStatic.savePath, _save);
    }

    public void ToAddStatutoryHoliday()
    {
        // The keys are month numbers and the arrays hold day-of-month numbers; ToGetShouldRecess
        // looks up a date's month, then scans its days.
        AllStatic.SStatutoryHoliday.Add(1, new[] { 1 });
        AllStatic.SStatutoryHoliday.Add(2, new[] { 4, 5, 6, 7, 8, 9, 10 });
        AllStatic.SStatutoryHoliday.Add(4, new[] { 5, 6, 7 });
        AllStatic.SStatutoryHoliday.Add(5, new[] { 1 });
        AllStatic.SStatutoryHoliday.Add(6, new[] { 7, 8, 9 });
        AllStatic.SStatutoryHoliday.Add(9, new[] { 13, 14, 15 });
        AllStatic.SStatutoryHoliday.Add(10, new[] {1, 2, 3, 4, 5, 6, 7});
        AllStatic.SStatutoryHoliday.Add(12, new[] {30, 31});
    }

    private IEnumerator ToYesNetGetTime()
    {
        WWW www = new WWW(AllStatic.timeURL);
        int count = 0;
        // count runs 0 and 1, so this waits at most two one-second steps before checking the
        // result.
        while (!www.isDone && count <= 1)
        {
            yield return new WaitForSeconds(1f);
            count += 1;
        }

        // Empty text means no usable reply, so the device clock is used instead.
        if (www.text == string.Empty)
        {
            www.Dispose();
            ToNoNetGetTime(true);
            yield break;
        }

        SplitTime(www.text);
    }

    private void SplitTime(string dateTime)
    {
        try
        {
            // Expects year-month-day hour:minute:second. The three separators become '|', so the
            // split yields six numeric fields in that order.
            dateTime = dateTime.Replace(@"-", @"|");
            dateTime = dateTime.Replace(@" ", @"|");
            dateTime = dateTime.Replace(@":", @"|");
            string[] t = dateTime.Split('|');

            _nowTime.year = int.Parse(t[0]);
            _nowTime.mouth = int.Parse(t[1]);
            _nowTime.day = int.Parse(t[2]);
            _nowTime.hour = int.Parse(t[3]);
            _nowTime.min = int.Parse(t[4]);
            _nowTime.sec = int.Parse(t[5]);

            _isUpdateTime = true;

            ToAddLoadingNum(20);
        }
        catch
        {
            ToNoNetGetTime(true);
        }
    }

    /// <summary>
    /// Copies the device's local clock into _nowTime field by field, and returns _nowTime. Progress
    /// is added only when toLoading is true.
    /// </summary>
    public TimeStruct ToNoNetGetTime(bool toLoading)
    {
        StopCoroutine(ToYesNetGetTime());

        _nowTime.year = System.DateTime.Now.Year;
        _nowTime.mouth = System.DateTime.Now.Month;
        _nowTime.day = System.DateTime.Now.Day;
        _nowTime.hour = System.DateTime.Now.Hour;
        _nowTime.min = System.DateTime.Now.Minute;
        _nowTime.sec = System.DateTime.Now.Second;

        _isUpdateTime = true;

        if (toLoading)
        {
            ToAddLoadingNum(20);
        }
        return _nowTime;
    }

    /// <summary>
    /// Weekday by table lookup. The year offset from 2000 plus its quarter gives a year code mod 7.
    /// The month code comes from the leap or non-leap table, indexed by month number. Year code,
    /// month code and day are summed mod 7 and cast to EWeek, so EWeek's order must match these
    /// codes.
    /// </summary>
    private int ToGetWeek()
    {
        int c, y, m, d, answer;
        bool isLeap = ToGetIsLeapYear(_nowTime.year);

        d = _nowTime.day;
        if (isLeap)
        {
            m = AllStatic.SLeapYearCode[_nowTime.mouth];
        }
        else
        {
            m = AllStatic.SNoLeapYearCode[_nowTime.mouth];
        }

        int _year = _nowTime.year - 2000;
        c = ((_year / 4) + _year) % 7;
        answer = c + m + d;

        int t = answer % 7;
        _todayWeek = (EWeek)t;
        return t;
    }

    /// <summary>
    /// Gregorian rule: divisible by 4 but not by 100, or divisible by 400. For example, 1900 is not
    /// a leap year and 2000 is.
    /// </summary>
    public bool ToGetIsLeapYear(int year)
    {
        bool t = false;
        if (year % 4 == 0 && year % 100 != 0)
        {
            t = true;
        }
        else if (year % 400 == 0)
        {
            t = true;
        }
        else
        {
            t = false;
        }
        return t;
    }

    /// <summary>
    /// Sundays and Saturdays count as rest days. The holiday table is refilled if month 10 is
    /// missing, and only then, because Add throws on duplicate keys.
    /// </summary>
    public bool ToGetShouldRecess(TimeStruct t)
    {
        // The weekday comes from _nowTime through ToGetWeek, while the holiday lookup below uses
        // the t argument.
        if (ToGetWeek() == (int)EWeek.Sunday || ToGetWeek() == (int)EWeek.Saturday)
        {
            return true;
        }
        if (!AllStatic.SStatutoryHoliday.ContainsKey(10))
        {
            ToAddStatutoryHoliday();
        }

        if (AllStatic.SStatutoryHoliday.ContainsKey(t.mouth))
        {
            foreach (var d in AllStatic.SStatutoryHoliday[t.mouth])
            {
                if (d == t.day)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void ToAddLoadingNum(float a)
    {
        // Only a call made while below 1 adds, and it adds its full share, so the value can pass
        // 1. The next call then sets it to exactly 1.
        if (_loadingNum < 1f)
        {
            _loadingNum += a / 100;
        }
        else
        {
            _loadingNum = 1f;
        }
    }

    public bool ToTimeIsDark()
    {
        // Balance follows the clock: hours 0 to 6 and 20 to 24 count as night. False forces day,
        // and any other value forces night.
        if (_nowIsNight == EJudge.Balance)
        {
            if (_nowTime.hour >= 0 && _nowTime.hour <= 6 || _nowTime.hour >= 20 && _nowTime.hour <= 24)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (_nowIsNight == EJudge.False)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Manual override for ToTimeIsDark; Balance lets the clock decide.
    /// </summary>
    public EJudge _nowIsNight = EJudge.Balance;

    /// <summary>
    /// Absolute gap in hours between two times; seconds are ignored. Same day, 10:30 to 12:15:
    /// (60-30+15)/60 = 0.75, plus 12-11 = 1, gives 1.75.
    /// </summary>
    public float ToGetTimeDistance(TimeStruct timeA, TimeStruct timeB)
    {
        float answer = 0f;

        int dayNumA = ToGetDayNum(timeA);
        int dayNumB = ToGetDayNum(timeB);

        EJudge bLaterA = ToGetBLaterA(timeA, timeB);

        if (timeA.year == timeB.year)
        {
            if (dayNumA == dayNumB)
            {
                if (bLaterA == EJudge.True)
                {
                    answer = (60 - timeA.min + timeB.min) / 60f + (timeB.hour - (timeA.hour + 1));
                }
                else if (bLaterA == EJudge.False)
                {
                    answer = (60 - timeB.min + timeA.min) / 60f + (timeA.hour - (timeB.hour + 1));
                }
                else { answer = 0f; }
            }
            else
            {
                // t counts the whole days strictly between the two dates.
                int t = Mathf.Abs(dayNumB - dayNumA) - 1;
                if (bLaterA == EJudge.True)
                {
                    // Traced: 22:00 on day 10 to 01:30 on day 12. The rest of day 10 is 60/60 +
                    // (24-23) = 2. Then 1.5 is added, and t=1 adds 24, for 27.5.
                    answer = (60 - timeA.min) / 60f + (24 - (timeA.hour + 1));
                    answer += timeB.hour + (timeB.min / 60f);
                    answer += (24 * t);
                }
                else if (bLaterA == EJudge.False)
                {
                    answer = (60 - timeB.min) / 60f + (24 - (timeB.hour + 1));
                    answer += timeA.hour + (timeA.min / 60f);
                    answer += (24 * t);
                }
                else { answer = 0f; }
            }
        }
        else
        {
            // Different years are split at the year boundary: from the later year's day 1 at 0:00
            // up to the later time, plus from the earlier time to hour 24 of month 12, day 31.
            if (bLaterA == EJudge.True)
            {
                TimeStruct tt = new TimeStruct();
                tt.year = timeB.year;
                tt.mouth = tt.day = 1;
                tt.hour = tt.min = tt.sec = 0;
                answer = ToGetTimeDistance(tt, timeB);
                tt.year = timeA.year;
                tt.mouth = 12;
                tt.day = 31;
                // Hour 24 with minute 0 makes the same-day formula give exactly the remaining
                // hours of that day.
                tt.hour = 24;
                tt.min = tt.sec = 0;
                answer += ToGetTimeDistance(timeA, tt);

            }
            else
            {
                TimeStruct tt = new TimeStruct();
                tt.year = timeA.year;
                tt.mouth = tt.day = 1;
                tt.hour = tt.min = tt.sec = 0;
                answer = ToGetTimeDistance(tt, timeA);
                tt.year = timeB.year;
                tt.mouth = 12;
                tt.day = 31;
                tt.hour = 24;
                tt.min = tt.sec = 0;
                answer += ToGetTimeDistance(timeB, tt);
            }
        }

        return answer;
    }

    /// <summary>
    /// Compares year, then day-of-year, hour, minute and second. Returns True if B is later, False
    /// if A is later, and Balance only when all are equal.
    /// </summary>
    public EJudge ToGetBLaterA(TimeStruct timeA, TimeStruct timeB)
    {
        EJudge bLaterA = EJudge.True;

        if (timeA.year == timeB.year)
        {
            int dayNumA = ToGetDayNum(timeA);
            int dayNumB = ToGetDayNum(timeB);
            if (dayNumA == dayNumB)
            {

                if (timeB.hour == timeA.hour)
                {

                    if (timeA.min == timeB.min)
                    {

                        if (timeA.sec == timeB.sec)
                        {

                            bLaterA = EJudge.Balance;
                        }
                        else { bLaterA = timeB.sec - timeA.sec > 0 ? EJudge.True : EJudge.False; }
                    }
                    else { bLaterA = timeB.min - timeA.min > 0 ? EJudge.True : EJudge.False; }
                }
                else { bLaterA = timeB.hour - timeA.hour > 0 ? EJudge.True : EJudge.False; }
            }
            else { bLaterA = dayNumB - dayNumA > 0 ? EJudge.True : EJudge.False; }
        }
        else { bLaterA = timeB.year - timeA.year > 0 ? EJudge.True : EJudge.False; }

        return bLaterA;

    }

    /// <summary>
    /// Day of year. Index 0 is 0, so summing months before time.mouth and adding the day gives
    /// month 3, day 5 in a non-leap year as 0+31+28+5 = 64.
    /// </summary>
    public int ToGetDayNum(TimeStruct time)
    {
        int answer = 0;
        int[] tt = { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        if (ToGetIsLeapYear(time.year))
        {
            tt = new[] { 0, 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        }
        for (int i = 0; i < time.mouth; i++)
        {
            answer += tt[i];
        }
        answer += time.day;


        return answer;
    }

    /// <summary>
    /// Inverse of ToGetDayNum. A number past the year's last day moves into the next year once; for
    /// example, 366 in a non-leap year becomes day 1 of the next year.
    /// </summary>
    public TimeStruct ToGetDayByNum(int year, int dayNum)
    {
        TimeStruct time = new TimeStruct();

        time.year = year;

        if (ToGetIsLeapYear(time.year))
        {
            if (dayNum > 366)
            {
                time.year += 1;
                dayNum -= 366;
            }
        }
        else
        {
            if (dayNum > 365)
            {
                time.year += 1;
                dayNum -= 365;
            }
        }

        int uno = 0, duo = 0;
        int[] tt = { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        if (ToGetIsLeapYear(time.year))
        {
            tt = new[] { 0, 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        }
        for (int i = 0; i < 14; i++)
        {
            // Traced with 64 in a non-leap year: uno reaches 59 after two months. At month 3, 90 >
            // 64, so the inner loop steps uno from 59 to 63 and stops at day 5.
            if (uno + tt[i] > dayNum)
            {
                time.mouth = i;
                for (int j = 1; j <= tt[i]; j++)
                {
                    if (uno + 1 < dayNum)
                    {
                        uno += 1;
                    }
                    else
                    {
                        time.day = j;
                        return time;
                    }
                }
            }
            else if (uno + tt[i] < dayNum)
            {
                uno += tt[i];
            }
            else
            {
                // An exact month total lands here: 59 in a non-leap year gives month 2, day 28.
                time.mouth = i;
                time.day = tt[i];
                return time;
            }
        }
        return time;
    }

    public void ToJumpScene()
    {
        if (_loadingNum >= 100)
        {

        }
    }

    /// <summary>
    /// Spawns a new pet of the given species under the "PetS" object, and opens event panel 1 or 29
    /// (cat) or 2 or 30 (dog) depending on whether it is Lazy. It then saves at once, bypassing
    /// ToCanWriteSave's file and timer checks, and shows the matching food box.
    /// </summary>
    public void ToAddPet(EPet _petKind)
    {
        switch (_petKind)
        {
            case EPet.Cat:
                Pet t = Instantiate(Resources.Load<GameObject>(AllStatic.petPath + "Cat").GetComponent<Pet>());
                t.transform.SetParent(GameObject.Find("PetS").transform);
                t.ToInitPet(EPet.Cat);
                // The integer Range excludes its maximum, so x is a whole number from -3 to 2.
                // Cats and dogs use different heights.
                t.transform.localPosition = new Vector3(Random.Range(-3, 3), -0.4f, 0f);
                _petList.Add(t);
                if (t._petCharacter == EPetCharacter.Lazy)
                {
                    OpenEvent._init.ToOpenEventPanel(1);
                }
                else
                {
                    OpenEvent._init.ToOpenEventPanel(29);
                }
                ToWriteSave();
                ToAddPetFoodBox(EPet.Cat);
                break;
            case EPet.Dog:
                Pet tt = Instantiate(Resources.Load<GameObject>(AllStatic.petPath + "Dog").GetComponent<Pet>());
                tt.transform.SetParent(GameObject.Find("PetS").transform);
                tt.ToInitPet(EPet.Dog);
                tt.transform.localPosition = new Vector3(Random.Range(-3, 3), -1.08f, 0f);
                _petList.Add(tt);
                if (tt._petCharacter == EPetCharacter.Lazy)
                {
                    OpenEvent._init.ToOpenEventPanel(2);
                }
                else
                {
                    OpenEvent._init.ToOpenEventPanel(30);
                }
                ToWriteSave();
                ToAddPetFoodBox(EPet.Dog);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds a saved pet from its struct. ToStartGameSetNum runs after the state is loaded;
    /// unlike ToAddPet, no panel opens and nothing is saved.
    /// </summary>
    private void ToSetPet(PetStruct stru)
    {
        switch (stru._species)
        {
            case EPet.Cat:
                var t = Instantiate(Resources.Load<GameObject>(AllStatic.petPath + "Cat").GetComponent<Pet>());
                t.transform.SetParent(GameObject.Find("PetS").transform);
                t.ToSetNumByPetStruct(stru);
                t.transform.localPosition = new Vector3(Random.Range(-3, 3), -0.4f, 0);
                t.ToStartGameSetNum();
                _petList.Add(t);
                ToAddPetFoodBox(EPet.Cat);
                break;
            case EPet.Dog:
                var tt = Instantiate(Resources.Load<GameObject>(AllStatic.petPath + "Dog").GetComponent<Pet>());
                tt.transform.SetParent(GameObject.Find("PetS").transform);
                tt.ToSetNumByPetStruct(stru);
                tt.transform.localPosition = new Vector3(Random.Range(-3, 3), -1.08f, 0);
                tt.ToStartGameSetNum();
                _petList.Add(tt);
                ToAddPetFoodBox(EPet.Dog);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Activates the species' food box under "InstrumentS" by child name; other species change
    /// nothing.
    /// </summary>
    private void ToAddPetFoodBox(EPet sp)
    {
        GameObject InstrumentS = GameObject.Find("InstrumentS");
        switch (sp)
        {
            case EPet.Cat:
                InstrumentS.transform.Find("CatFoodBox").gameObject.SetActive(true);
                break;
            case EPet.Dog:
                InstrumentS.transform.Find("DogFoodBox").gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Adds a span in hours to a time. The fraction times 60 gives minutes, with a carry into the
    /// hour. Traced: 22:50 plus 3.5 gives 30 minutes, so the time becomes 23:20. Then 23+3 ≥ 24, so
    /// dayNum = 1 + (3-1)/24 = 1 and hourNum = 2, giving 02:20 the next day.
    /// </summary>
    public TimeStruct ToCountTimePassOneTimeDistance(TimeStruct initTime, float timeDistance)
    {
        TimeStruct timeStruct = new TimeStruct();

        int timeDistanceHour = (int)timeDistance;
        float timeDistanceMin = timeDistance - timeDistanceHour;
        int timeDistanceSec = (int)(timeDistanceMin * 60);
        if (timeDistanceSec + initTime.min >= 60)
        {
            initTime.min = timeDistanceSec + initTime.min - 60;
            initTime.hour++;
        }
        else
        {
            initTime.min += timeDistanceSec;
        }

        if (initTime.hour + timeDistanceHour >= 24)
        {
            int dayNum = 1 + (timeDistanceHour - (24 - initTime.hour)) / 24;
            int hourNum = (timeDistanceHour - (24 - initTime.hour)) % 24;
            // The day rolls over through day-of-year numbers, so ToGetDayByNum's single year
            // overflow applies here too.
            timeStruct = ToGetDayByNum(initTime.year, ToGetDayNum(initTime) + dayNum);
            timeStruct.hour = hourNum;
            timeStruct.min = initTime.min;
            timeStruct.sec = initTime.sec;
        }
        else
        {
            initTime.hour += timeDistanceHour;
            timeStruct = initTime;
        }

        return timeStruct;
    }

    public void ToFindPet()
    {
        // Replaces the list with every active Pet found in the scene.
        _petList = new List<Pet>();
        var t = FindObjectsOfType<Pet>();
        foreach (var a in t)
        {
            _petList.Add(a);
        }
    }

    /// <summary>
    /// Returns the first pet of that species, or null if there is none.
    /// </summary>
    public Pet ToGetPet(EPet p)
    {
        foreach (var t in _petList)
        {
            if (t._species == p)
            {
                return t;
            }
        }
        return null;
    }

    public bool ToGetHavePet(EPet p)
    {
        foreach (Pet t in _petList)
        {
            if (t._species == p)
            {
                return true;
            }
        }
        return false;
    }

    public bool ToGetHaveInstrument(int ID)
    {
        foreach (InstrumentDic t in _save._instrumentList)
        {
            if (t._ID == ID)
            {
                return true;
            }
        }
        return false;
    }

    public InstrumentDic ToGetInstrument(int ID)
    {
        foreach (InstrumentDic t in _save._instrumentList)
        {
            if (t._ID == ID)
            {
                return t;
            }
        }
        // A missing instrument comes back as a new entry with _ID -1 instead of null.
        return new InstrumentDic { _ID = -1 };
    }

    public int ToGetInstrumentIndex(int id)
    {
        for (int i = 0; i < _save._instrumentList.Count; i++)
        {
            if (_save._instrumentList[i]._ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// On Android the file sits inside the package, hence "jar:file". In the Windows editor it is
    /// read from StreamingAssets, on other platforms from their streaming assets path. Text is
    /// split on '/' and each entry on '_' into key and value.
    /// </summary>
    private IEnumerator LoadPhoto()
    {
        string url = null;
        if (Application.platform == RuntimePlatform.Android)
        {
            url = "jar:file://" + Application.dataPath + "!/assets/Photo.txt";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            url = "file://" + Application.dataPath + "/StreamingAssets/Photo.txt";
        }
        else
        {
            url = "file://" + Application.streamingAssetsPath + "/Photo.txt";
        }

        WWW www = new WWW(url);
        yield return www;
        _photoTxtDic = IOHelper.GetDictionary(IOHelper.SplitString(www.text, '/'), '_');

    }

    public void ToLoadOver()
    {
        try
        {
            if (System.IO.File.Exists(AllStatic.savePath) == false)
            {
                newPlayerCon.gameObject.SetActive(true);
            }
        }
        catch
        {

        }

    }


    /// <summary>
    /// Uses num food and returns the fed fraction. With 3 left and num 4, it returns 0.75 and
    /// deletes the entry. Otherwise the stored amount drops by num and it returns 1. The check
    /// reads the ins passed in, while the subtraction uses the stored entry.
    /// </summary>
    public float ToSetHungerRatio(InstrumentDic ins, int num)
    {
        if (ins._residueFood < num)
        {
            float temp = (float)ins._residueFood / num;
            ins._residueFood = 0;
            int tt = ToGetInstrumentIndex(ins._ID);
            // Requires ins to be in the list; an index of -1 would throw here.
            _save._instrumentList.Remove(_save._instrumentList[tt]);
            Debug.Log("已删除 道具ID：" + ins._ID + "..道具名称：" + ins._name + "..证明:" + ToGetHaveInstrument(ins._ID));
            return temp;
        }
        else
        {
            ToSetResidueFood(ins, -num);
            return 1;
        }
    }

    /// <summary>
    /// Adds num to the stored amount, then removes the entry and re-adds it at the end only if the
    /// new total is above 0. Stored 10 with num -4 gives 6; stored 3 with num -3 gives 0 and drops
    /// it. If the entry is missing, ins's own amount is used and num is ignored.
    /// </summary>
    public int ToSetResidueFood(InstrumentDic ins, int num)
    {
        int t = ToGetInstrumentIndex(ins._ID);
        InstrumentDic tt = ins;
        if (t != -1)
        {
            tt._residueFood = _save._instrumentList[t]._residueFood + num;
            _save._instrumentList.Remove(_save._instrumentList[t]);
        }
        if (tt._residueFood > 0)
        {
            _save._instrumentList.Add(tt);
        }
        else
        {
            Debug.Log("这个道具已经没有耐久了");
        }
        Debug.Log("道具：" + tt._ID + ".." + tt._name + "耐久已更新.." + tt._residueFood);
        return tt._residueFood;
    }

    /// <summary>
    /// Adds _newResidueFood to the stored amount, or to ins's own amount if the entry is missing.
    /// The entry always goes to the end of the list, even when the total is 0 or less.
    /// </summary>
    public void ToAddNew(InstrumentDic ins)
    {
        int t = ToGetInstrumentIndex(ins._ID);
        InstrumentDic tt = ins;
        if (t != -1)
        {
            tt._residueFood = _save._instrumentList[t]._residueFood + ins._newResidueFood;
            _save._instrumentList.Remove(_save._instrumentList[t]);
        }
        else
        {
            tt._residueFood = ins._residueFood + ins._newResidueFood;
        }
        Debug.Log("道具：" + tt._ID + ".." + tt._name + "..已添加");
        _save._instrumentList.Add(tt);
    }

}
