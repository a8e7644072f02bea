/*
 * Acts as the shared UI hub that survives scene loads: it finds its child panels by path on first
 * use and caches them, and it opens hints, pop-up messages, the pet card, the exit panel and photo
 * events. ToOpenEventPanel adds each shown event ID to the save's photo list. That list feeds back
 * into the random rolls, which mostly raise their odds for photos not yet collected.
 * ToStartGameRandomEvent checks a fixed chain of conditions, and a triggered event stamps
 * _lastEventTime so the next start must again pass the distance check of 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenEvent : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake, which is also the one kept across scene loads; later
    /// instances leave it alone.
    /// </summary>
    public static OpenEvent _init;
    void Awake()
    {
        if (_init == null)
        {
            _init = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    /// <summary>
    /// 打开退出游戏面板
    /// </summary>
    public void ToOpenExitGame()
    {
        ToGetExitGameUI().gameObject.SetActive(true);
    }

    /// <summary>
    /// 得到照片是否已经拥有
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    public bool ToGetHavePhoto(int a)
    {
        // A photo counts as owned once its ID is in the saved photo list.
        return GameController._init._save._photoList.Contains(a);
    }


    GameObject _eventPanel;

    /// <summary>
    /// If the child is missing, the property access throws inside the try, the failure is logged
    /// and null is returned; because nothing was cached, the lookup is retried on the next call.
    /// </summary>
    GameObject ToGetEventPanel()
    {
        if (_eventPanel != null)
        {
            return _eventPanel;
        }
        try
        {
            _eventPanel = transform.Find("EventPanel").gameObject;
        }
        catch
        {
            Debug.Log("没有找到EventPanel");
        }
        return _eventPanel;
    }
    Image _photo;
    Image ToGetPhotoBG()
    {
        if (_photo != null)
        {
            return _photo;
        }
        try
        {
            _photo = transform.Find("EventPanel/EventPhoto").GetComponent<Image>();
        }
        catch
        {
            Debug.Log("获取EventPhoto出错");
        }
        return _photo;
    }
    /// <summary>
    /// 退出面板
    /// </summary>
    ExitGameUI _extGameUI;
    /// <summary>
    /// 得到退出面板
    /// </summary>
    /// <returns></returns>
    ExitGameUI ToGetExitGameUI()
    {
        if (_extGameUI == null)
        {
            // There is no try here, so a missing ExitGameUI child throws to the caller.
            _extGameUI = transform.Find("ExitGameUI").GetComponent<ExitGameUI>();
        }
        return _extGameUI;
    }

    Text _photoText;
    Text ToGetPhotoText()
    {
        if (_photoText != null)
        {
            return _photoText;
        }
        try
        {
            _photoText = transform.Find("EventPanel/EventTextBG/EventText").GetComponent<Text>();
        }
        catch
        {
            Debug.Log("获取EventTextBG/EventText出错");
        }
        return _photoText;
    }

    public PetCard PetCard
    {
        get
        {
            if (_petCard == null)
            {
                _petCard = transform.Find("PetCard").GetComponent<PetCard>();
            }
            return _petCard;
        }
    }

    PetCard _petCard;

    Dictionary<string, string> PhotoTextDic
    {
        get
        {
            // Photo texts are keyed by the ID as a string, e.g. "17".
            return GameController._init._photoTxtDic;
        }
    }

    /// <summary>
    /// 打开对应的说明
    /// </summary>
    /// <param name="ID"></param>
    public void ToOpenEventPanel(int ID)
    {
        // IDs 19 and 20 return before anything is recorded, loaded or shown.
        if (ID == 19 || ID == 20)
        {
            return;
        }
        // Adds the ID only once, so the photo list holds no duplicates and later rolls see the
        // photo as owned.
        bool have = false;
        foreach (int a in GameController._init._save._photoList)
        {
            if (a == ID)
            {
                have = true;
            }
        }
        if (have == false)
        {
            GameController._init._save._photoList.Add(ID);
        }

        // The sprite path is photoPath followed by the ID, so ID 14 loads photoPath + "14"; the
        // text lookup throws KeyNotFoundException when the dictionary has no entry for the ID.
        ToGetPhotoBG().sprite = Resources.Load<Sprite>(AllStatic.photoPath + ID.ToString());
        ToGetPhotoText().text = PhotoTextDic[ID.ToString()];
        ToGetEventPanel().SetActive(true);
    }
    GameObject _hintPanel;
    /// <summary>
    /// 开打出错提示
    /// </summary>
    /// <param name="txt"></param>
    public void ToOpenHint(string txt)
    {
        // Found once and reused; each call replaces the text of the first Text under the panel and
        // shows it.
        if (_hintPanel == null)
        {
            _hintPanel = transform.Find("HintPanel").gameObject;
        }
        _hintPanel.GetComponentInChildren<Text>().text = txt;
        _hintPanel.SetActive(true);
    }
    public void ToOpenInformation(string txt)
    {
        // Each call instantiates a new message object under this one.
        GameObject messageShowOut = Instantiate(Resources.Load(AllStatic._information)) as GameObject;
        messageShowOut.GetComponent<Text>().text = txt;
        messageShowOut.transform.SetParent(transform);
    }

    public void ToOpenPetCard(AllEnum.EPet pet)
    {
        // Fills the card for the given pet before showing it.
        PetCard.Init(pet);
        PetCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// i picks who goes out: 1 the cat, 2 the dog, 3 both. A rare photo event may replace the usual
    /// hint.
    /// </summary>
    public void ToGoOut(int i)
    {
        //5%-10%概率
        int ran = UnityEngine.Random.Range(0, 100);

        // Stays 1 for any i outside 1..3.
        int a = 1;
        switch (i)
        {
            //猫
            case 1:
                if (ToGetHavePhoto(21))
                {
                    a = 1;
                }
                else
                {
                    a = 2;
                }
                break;
            //狗
            case 2:
                if (ToGetHavePhoto(22))
                {
                    a = 1;
                }
                else
                {
                    a = 2;
                }
                break;
            case 3:
                if (ToGetHavePhoto(14))
                {
                    a = 1;
                }
                else
                {
                    a = 2;
                }
                break;
        }
        if (ran <= 10 * a)
        {
            TimeStruct time = GameController._init.ToNoNetGetTime(false);
            // Accepts only 4:30 through 7:30 inclusive: 4:29 fails on the minute check, 7:30
            // passes, 7:31 fails.
            if (time.hour >= 4 && time.hour <= 7
               && (time.hour > 4 || time.min >= 30)
               && (time.hour < 7 || time.min <= 30)
                )
            {
                // Cat and dog map to IDs 21 and 22 and the family outing to 14; after a photo
                // event the hint is skipped.
                if (i < 3)
                {
                    ToOpenEventPanel(20 + i);
                }
                else
                {
                    ToOpenEventPanel(14);
                }
                return;
            }

        }
        // Values of i outside 1..3 show no hint.
        switch (i)
        {
            //猫
            case 1:
                ToOpenHint("阿喵一路上都紧紧得跟着你");
                break;
            //狗
            case 2:
                ToOpenHint("阿汪好像很喜欢出门逛街");
                break;
            //全家
            case 3:
                ToOpenHint("阿喵和阿汪很高兴");
                break;
        }
    }

    /// <summary>
    /// 逃跑事件-10%
    /// </summary>
    public void ToRevolt(Pet pet)
    {
        // Range(1, 100) yields 1..99, so ran < 3 hits 2 of 99 values once the photo is owned and
        // ran < 30 hits 29 of 99 while it is not; any other species keeps num 0 and never
        // triggers.
        int ran = UnityEngine.Random.Range(1, 100);
        int num = 0;

        switch (pet._species)
        {
            case AllEnum.EPet.Cat:
                if (ToGetHavePhoto(17))
                {
                    num = 1;
                }
                else
                {
                    num = 10;
                }
                break;
            case AllEnum.EPet.Dog:

                if (ToGetHavePhoto(18))
                {
                    num = 1;
                }
                else
                {
                    num = 10;
                }
                break;
        }
        if (ran < (3 * num))
        {

            switch (pet._species)
            {
                case AllEnum.EPet.Cat:
                    ToOpenEventPanel(17);

                    // A vaccination within 720, as measured by ToGetTimeDistance, skips the cost
                    // entirely.
                    if (GameController._init.ToGetTimeDistance(pet._lastVaccinationTime, GameController._init.ToNoNetGetTime(false)) < 720)
                    {
                        ToOpenHint("宠物接种了疫苗，节省300");
                        break;
                    }
                    if (GameController._init._save._work == AllEnum.EWork.Office)
                    {
                        // Passed as an event change, so it goes through even without enough gold
                        // and leaves the total clamped at 0.
                        Gold._init.ToAddGold(-300, true);
                        ToOpenHint("接种狂犬疫苗 损失300");
                    }
                    else
                    {
                        // For any other job the family pays and no gold changes.
                        ToOpenHint("家人承担了疫苗费用 300");
                    }
                    break;
                case AllEnum.EPet.Dog:

                    ToOpenEventPanel(18);
                    if (GameController._init.ToGetTimeDistance(pet._lastVaccinationTime, GameController._init.ToNoNetGetTime(false)) < 720)
                    {
                        ToOpenHint("宠物接种了疫苗,节省300");
                        break;
                    }
                    if (GameController._init._save._work == AllEnum.EWork.Office)
                    {
                        Gold._init.ToAddGold(-300, true);
                        ToOpenHint("接种狂犬疫苗 损失300");
                    }
                    else
                    {
                        ToOpenHint("家人承担了疫苗费用 300");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 享受事件-10%
    /// </summary>
    /// <param name="pet"></param>
    public void ToEnjoy(AllEnum.EPet pet)
    {
        // The same 1..99 roll: ran < 3 hits 2 of 99 once the photo is owned, and ran < 9 hits 8 of
        // 99 before that.
        int ran = UnityEngine.Random.Range(1, 100);
        int num = 0;

        switch (pet)
        {
            case AllEnum.EPet.Cat:
                if (ToGetHavePhoto(19))
                {
                    num = 1;
                }
                else
                {
                    num = 3;
                }
                break;
            case AllEnum.EPet.Dog:

                if (ToGetHavePhoto(20))
                {
                    num = 1;
                }
                else
                {
                    num = 3;
                }
                break;
        }
        if (ran < (3 * num))
        {
            switch (pet)
            {
                case AllEnum.EPet.Cat:
                    ToOpenEventPanel(19);
                    break;
                case AllEnum.EPet.Dog:
                    ToOpenEventPanel(20);
                    break;
            }
        }
    }

    /// <summary>
    /// 游戏开始随机事件
    /// </summary>
    public void ToStartGameRandomEvent()
    {
        // With no pets nothing is shown and no time is stamped.
        if (GameController._init._petList.Count == 0)
        {
            return;
        }
        //相隔小时够不够
        if (GameController._init.ToGetTimeDistance(GameController._init._save._lastEventTime, GameController._init.ToNoNetGetTime(false)) < 2)
        {
            // Too soon since the last event: the calm hint shows, but _lastEventTime is not
            // updated.
            ToOpenHint("什么都没发生，又是平静的一天");
            return;
        }
        //随机得到宠物
        int ran = UnityEngine.Random.Range(0, GameController._init._petList.Count);
        //获得亲密度
        int affinity = GameController._init._petList[ran]._affinity;
        //获得种类
        AllEnum.EPet pet = GameController._init._petList[ran]._species;
        //离家出走
        if (GameController._init.ToGetTimeDistance(GameController._init._save._lastTime, GameController._init.ToNoNetGetTime(false)) >= 36)
        {
            // A gap of 36 or more since _lastTime wins over every other event; Cat opens 27, Dog
            // opens 28, and any other species opens nothing but still stamps the time.
            switch (GameController._init._petList[ran]._species)
            {
                case AllEnum.EPet.Cat:
                    ToOpenEventPanel(27);
                    break;
                case AllEnum.EPet.Dog:
                    ToOpenEventPanel(28);
                    break;
                default:
                    break;
            }
            GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
            return;
        }
        //黑暗恐惧事件
        if (GameController._init.ToTimeIsDark())
        {
            // Dark-time rolls split by affinity, and no dark event is possible between 51 and 79.
            // High affinity uses (10 + (affinity - 80)) * 0.5 on a 0..99 roll: 80 gives 5, so 6
            // hits in 100; 100 gives 15, so 16 hits.
            if (affinity >= 80)
            {
                //最大35%
                if (UnityEngine.Random.Range(0, 100) <= (10 + (affinity - 80)) * 0.5f)
                {
                    switch (GameController._init._petList[ran]._species)
                    {
                        case AllEnum.EPet.Cat:
                            ToOpenEventPanel(11);
                            break;
                        case AllEnum.EPet.Dog:
                            ToOpenEventPanel(12);
                            break;
                        default:
                            break;
                    }
                    GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
                    return;
                }
            }
            else if (affinity <= 50)
            {
                //最小25%
                if (UnityEngine.Random.Range(0, 100) <= (10 + 0.4f * (50 - affinity)))
                {
                    // Low affinity uses 10 + 0.4 * (50 - affinity): 50 gives 10 (11 hits in 100),
                    // 0 gives 30 (31 hits); the comforted pet also gains 3 affinity.
                    switch (GameController._init._petList[ran]._species)
                    {
                        case AllEnum.EPet.Cat:
                            ToOpenEventPanel(9);
                            GameController._init._petList[ran].ToAddAffinity(3);
                            break;
                        case AllEnum.EPet.Dog:
                            ToOpenEventPanel(10);
                            GameController._init._petList[ran].ToAddAffinity(3);
                            break;
                        default:
                            break;
                    }
                    GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
                    return;
                }
            }
        }

        //全家一个没死的话
        if (GameController._init._petList.Count == 2)
        {
            //10%概
            if (UnityEngine.Random.Range(0, 100) <= 10)
            {
                // Only with exactly two pets: ran <= 10 on 0..99 gives 11 chances in 100.
                ToOpenEventPanel(13);
                GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
                return;
            }
        }

        //早晨事件-适合上早班的人
        if (GameController._init._nowTime.hour >= 5 && GameController._init._nowTime.hour <= 9)
        {
            // The morning window reads _nowTime rather than a fresh clock reading, and it needs
            // affinity above 90.
            if (affinity > 90)
            {
                // The multiplier is 20 until the pet's morning photo is owned: threshold 60 gives
                // 61 hits in 100, against 4 in 100 with multiplier 1.
                int oneePhoto = 1;
                switch (GameController._init._petList[ran]._species)
                {
                    case AllEnum.EPet.Cat:
                        if (ToGetHavePhoto(15) == false)
                        {
                            oneePhoto = 20;
                        }
                        break;
                    case AllEnum.EPet.Dog:
                        if (ToGetHavePhoto(16) == false)
                        {
                            oneePhoto = 20;
                        }
                        break;
                    default:
                        break;
                }

                if (UnityEngine.Random.Range(0, 100) <= 3 * oneePhoto)
                {
                    switch (GameController._init._petList[ran]._species)
                    {
                        case AllEnum.EPet.Cat:
                            ToOpenEventPanel(15);
                            break;
                        case AllEnum.EPet.Dog:
                            ToOpenEventPanel(16);
                            // Only the dog's morning event costs gold, and only for office work;
                            // it is applied as an event change.
                            if (GameController._init._save._work == AllEnum.EWork.Office)
                            {
                                Gold._init.ToAddGold(-100, true);
                                ToOpenInformation("损失 100");
                            }
                            break;
                        default:
                            break;
                    }
                    GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
                    return;
                }
            }
        }

        //捕捉小偷事件(适合下班次序)
        if (GameController._init._nowTime.hour >= 16 && GameController._init._nowTime.hour <= 19)
        {
            // Lazy pets start at 3, but affinity of 70 or less resets it to 1. An owned photo
            // divides by 3 (3 becomes 1, 1 becomes 0), otherwise it doubles (2 or 6); thresholds
            // 0, 5, 10 and 30 give 1, 6, 11 and 31 hits in 100.
            int oneePhoto = 1;
            if(GameController._init._petList[ran]._petCharacter == AllEnum.EPetCharacter.Lazy)
            {
                oneePhoto = 3;
            }
            if(affinity <= 70)
            {
                oneePhoto = 1;
            }
            switch (GameController._init._petList[ran]._species)
            {
                case AllEnum.EPet.Dog:
                    if (ToGetHavePhoto(26))
                    {
                        oneePhoto /= 3;
                    }
                    else
                    {
                        oneePhoto *= 2;
                    }
                    if (UnityEngine.Random.Range(0, 100) <= 5 * oneePhoto)
                    {
                        ToOpenEventPanel(26);
                        GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
                        return;
                    }
                    break;
                case AllEnum.EPet.Cat:
                    if (ToGetHavePhoto(25))
                    {
                        oneePhoto /= 3;
                    }
                    else
                    {
                        oneePhoto *= 2;
                    }
                    if (UnityEngine.Random.Range(0, 100) <= 5*oneePhoto)
                    {
                        ToOpenEventPanel(25);
                        GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
                        return;
                    }
                    break;
            }
            // Inside this window the time is stamped and the method returns even when no roll hit,
            // so the calm hint is not shown.
            GameController._init._save._lastEventTime = GameController._init.ToNoNetGetTime(false);
            return;
        }

        //普通事件
        ToOpenHint("什么都没发生，又是平静的一天");
    }
}
