/*
 * Holds one pet's state (hunger, affinity, health, mood, action and care timestamps) and derives
 * most values from elapsed time that GameController measures between timestamps. Hunger, affinity
 * and health are rebuilt from the time since the last meal, adoption or cleaning on every call, so
 * calling their setters with 0 refreshes them. ToEat, ToGoOut and ToStartGameSetNum chain these
 * setters. ToInitPet seeds a fresh pet, and ToWriteStruct and ToSetNumByPetStruct move the stored
 * values to and from PetStruct. Every 90 seconds LateUpdate asks the child PetMood to show hunger
 * when hunger is 50 or lower, and a click spawns a TouchPetUI over the pet.
 */
using UnityEngine;

public class Pet : MonoBehaviour, ITouch
{
    public AnimalAI _ai;
    public int _ID;
    public AllEnum.EPet _species;
    public string _name;
    public TimeStruct _getTime;
    public TimeStruct _lastEatTime;
    public TimeStruct _lastPlayTime;
    public int _actionNum;
    public int _moodNum;
    public AllEnum.EPetState _petState;
    public AllEnum.EPetCharacter _petCharacter;
    public float _age;
    public bool _isCard;
    public int _affinity;
    public int _affinityChange;
    public int _hungerNum;
    /// <summary>
    /// Ceiling that hunger counts down from; ToSetHungerNum shifts it by each nonzero adjustment,
    /// and ToEat resets it to the post-meal hunger.
    /// </summary>
    private int _hungerMax = 100;
    public int _takeFoodNum;
    public int _healthNum;
    public int _healthChange;
    public TimeStruct _lastVaccinationTime;
    public TimeStruct _nextVaccinationTime;
    public TimeStruct _lastCleanTime;
    private float timer;
    private PetMood mood;

    /// <summary>
    /// Adoption, eat and play times all take one reading of the current time. The character is
    /// picked from the first two EPetCharacter values, since integer Random.Range excludes its
    /// upper bound.
    /// </summary>
    public Pet(int ID, AllEnum.EPet species, AllEnum.EPetState petState, AllEnum.EPetCharacter petCharacter)
    {
        this._ID = ID;
        this._species = species;
        this._getTime = GameObject.Find("GameController").GetComponent<GameController>().ToNoNetGetTime(false);
        this._lastEatTime = this._getTime;
        this._lastPlayTime = this._getTime;
        this._actionNum = 30;
        this._moodNum = 30;
        this._petState = AllEnum.EPetState.Normal;
        this._petCharacter = (System.Enum.GetValues(typeof(AllEnum.EPetCharacter)) as AllEnum.EPetCharacter[])[UnityEngine.Random.Range(0, 2)];
        // Float Random.Range includes both ends, so the starting age lies between 0.3 and 8.5.
        this._age = UnityEngine.Random.Range(0.3f, 8.5f);
        this._affinity = 50;
    }

    void Enable()
    {
        ToAddThisToGameController();
    }

    void Start()
    {
        ToInitAI();
    }

    void LateUpdate()
    {
        // Frame time accumulates until 90 seconds pass, then the timer resets and the hunger mood
        // is requested if hunger is 50 or below.
        timer += Time.deltaTime;
        if (timer >= 90)
        {
            timer = 0;
            if (ToSetHungerNum(0) <= 50) GetMood().ToSetMood(AllEnum.EPetMood.Hunger);
        }
    }

    PetMood GetMood()
    {
        if (mood == null)
        {
            // Searched on this object and its children once, then cached.
            mood = transform.GetComponentInChildren<PetMood>();
        }
        return mood;
    }

    /// <summary>
    /// GetComponent returns null rather than throwing when the component is absent, so a missing
    /// AnimalAI is added after the lookup.
    /// </summary>
    public AnimalAI ToInitAI()
    {
        if (_ai != null) return _ai;
        try
        {
            _ai = GetComponent<AnimalAI>();
        }
        catch
        {
            _ai = gameObject.AddComponent<AnimalAI>();
        }
        if (_ai == null) _ai = gameObject.AddComponent<AnimalAI>();
        return _ai;
    }

    public virtual void ITouchClick()
    {
        AudioController._init.ToPlayClip(_species, 0);
        // The touch UI prefab is instantiated from Resources, parented to the UICanvas object and
        // placed at the pet's screen position before being given this pet.
        RectTransform _touch = GameObject.Instantiate(Resources.Load<RectTransform>(AllStatic._touchPetUIPath));
        _touch.transform.parent = GameObject.Find("UICanvas").transform;
        _touch.position = Camera.main.WorldToScreenPoint(this.transform.position);
        _touch.GetComponent<TouchPetUI>().Init(this);
    }

    public virtual void ITouchStay()
    {
    }

    /// <summary>
    /// 设置亲密度
    /// </summary>
    public virtual int ToAddAffinity(int num)
    {
        // Affinity is rebuilt from scratch: one point per 6 units of time since adoption, e.g. 300
        // units gives 50.
        _affinity = (int)GameController._init.ToGetTimeDistance(_getTime, GameController._init.ToNoNetGetTime(false)) / 6;
        // If hunger is 0 and the last meal was 48 or more units ago, each unit past 48 removes one
        // point, e.g. 60 units costs 12.
        if (_hungerNum <= 0)
        {
            float _time = GameController._init.ToGetTimeDistance(_lastEatTime, GameController._init.ToNoNetGetTime(false));
            if (_time >= 48)
            {
                _affinity -= (int)(_time - 48);
                _affinity = Mathf.Clamp(_affinity, 0, 100);
            }
        }
        // num accumulates into _affinityChange, so every past adjustment is reapplied on top of
        // the time-based base before clamping to 0..100.
        this._affinityChange += num;
        this._affinity += this._affinityChange;
        this._affinity = Mathf.Clamp(this._affinity, 0, 100);
        return this._affinity;
    }

    /// <summary>
    /// 设置健康值
    /// </summary>
    public virtual int ToAddHealthNum(int num)
    {
        // A year of 0 means no clean time has been recorded yet; the first call records now and
        // takes num as the health directly.
        if (_lastCleanTime.year == 0)
        {
            _lastCleanTime = GameController._init.ToNoNetGetTime(false);
            this._healthNum = num;
            this._healthNum = Mathf.Clamp(this._healthNum, 0, 100);
            return _healthNum;
        }
        this._healthNum += num;
        this._healthChange += num;
        // The sum above is overwritten: health becomes 100 plus all accumulated changes minus one
        // point per 4 units since the last clean, e.g. a change of -10 and 40 units gives 100 - 10
        // - 10 = 80.
        this._healthNum = 100 + this._healthChange - (int)(GameController._init.ToGetTimeDistance(_lastCleanTime, GameController._init.ToNoNetGetTime(false)) / 4);
        this._healthNum = Mathf.Clamp(this._healthNum, 0, 100);
        return this._healthNum;
    }

    /// <summary>
    /// 设置心情值
    /// </summary>
    public virtual int ToAddMoodNum(int num)
    {
        this._moodNum += num;
        this._moodNum = Mathf.Clamp(this._moodNum, 0, 100);
        return this._moodNum;
    }

    /// <summary>
    /// 设置行为值
    /// </summary>
    public virtual int ToSetActionNum(int num)
    {
        // A nonzero num is a plain clamped adjustment; only 0 runs the full recompute below.
        if (num != 0)
        {
            this._actionNum += num;
            this._actionNum = Mathf.Clamp(this._actionNum, 0, 100);
            Debug.Log("行为值为0");
            return _actionNum;
        }
        // The recompute starts from a species base (cat 30, dog 40, other 35), adds or subtracts
        // 50 for vivacious or lazy pets, then applies mood, health and hunger terms and clamps.
        // E.g. a dog with no character bonus, mood 60, health 80 and hunger 40 gets 40 + 12 + 20 +
        // 12 = 84.
        this._actionNum = 0;
        switch (this._species)
        {
            case AllEnum.EPet.Cat:
                this._actionNum += 30;
                break;
            case AllEnum.EPet.Dog:
                this._actionNum += 40;
                break;
            default:
                this._actionNum += 35;
                break;
        }
        switch (this._petCharacter)
        {
            case AllEnum.EPetCharacter.Lazy:
                this._actionNum -= 50;
                break;
            case AllEnum.EPetCharacter.Vivacious:
                this._actionNum += 50;
                break;
        }
        if (this._moodNum > 50)
        {
            this._actionNum += this._moodNum / 5;
        }
        else
        {
            this._actionNum -= (100 - this._moodNum) / 5;
        }
        if (this._healthNum < 60)
        {
            // The divisor works out to 4, so health 40 subtracts 60 / 4 = 15.
            this._actionNum -= (int)((float)(100 - this._healthNum) / (4 - 0 * (60 - this._healthNum)));
        }
        else
        {
            this._actionNum += this._healthNum / 4;
        }
        if (this._hungerNum < 50)
        {
            this._actionNum += (100 - this._hungerNum) / 5;
        }
        else
        {
            this._actionNum -= this._hungerNum / 5;
        }
        this._actionNum = Mathf.Clamp(this._actionNum, 0, 100);
        return this._actionNum;
    }

    /// <summary>
    /// 设置饥饿值
    /// </summary>
    public virtual int ToSetHungerNum(int num, int a = -100)
    {
        // Any a other than -100 overwrites hunger directly, skipping the time calculation, the
        // clamp and the ceiling update.
        if (a != -100)
        {
            _hungerNum = a;
            return _hungerNum;
        }
        // Hunger is _hungerMax minus 8 per whole time unit since the last meal, plus num, clamped
        // to 0..100; e.g. max 80, 3.7 units and num 0 give 80 - 24 = 56. A nonzero num also moves
        // _hungerMax, so the change survives later recomputes.
        float _time = GameController._init.ToGetTimeDistance(_lastEatTime, GameController._init.ToNoNetGetTime(false));
        _hungerNum = _hungerMax - (int)_time * 8;
        _hungerNum += num;
        _hungerNum = Mathf.Clamp(_hungerNum, 0, 100);
        _hungerMax += num;
        return _hungerNum;
    }

    /// <summary>
    /// 设置需要的食物数量
    /// </summary>
    public virtual int ToSetTakeFoodNum(float food)
    {
        // Integer Random.Range excludes its upper bound, so lazy pets start at 30..34, vivacious
        // ones at 35..39 and others at 30..39.
        switch (_petCharacter)
        {
            case AllEnum.EPetCharacter.Lazy:
                _takeFoodNum = UnityEngine.Random.Range(30, 35);
                break;
            case AllEnum.EPetCharacter.Vivacious:
                _takeFoodNum = UnityEngine.Random.Range(35, 40);
                break;
            default:
                _takeFoodNum = UnityEngine.Random.Range(30, 40);
                break;
        }
        // This call also refreshes _hungerNum, which the else branch reads. Hunger of 30 or less
        // raises the need and 60 or more lowers it, e.g. hunger 20 adds 8 and hunger 90 subtracts
        // 30.
        if (ToSetHungerNum(0) <= 30)
        {
            _takeFoodNum += (100 - _hungerNum) / 10;
        }
        else if (_hungerNum >= 60)
        {
            _takeFoodNum -= _hungerNum / 3;
        }
        // The amount is divided by the food's strength and truncated, e.g. 36 / 1.5 gives 24.
        _takeFoodNum = (int)(_takeFoodNum / food);
        _takeFoodNum = Mathf.Clamp(_takeFoodNum, 0, 100);
        return _takeFoodNum;
    }

    /// <summary>
    /// 喂食
    /// </summary>
    /// <param name="_petFood"></param>
    public virtual void ToEat(InstrumentDic _petFood)
    {
        Debug.Log("第一步吃饭");
        int _hungerOld = ToSetHungerNum(0);
        if (_hungerOld >= 90)
        {
            if (_species == AllEnum.EPet.Cat)
            {
                OpenEvent._init.ToOpenHint("阿喵还不饿");
                return;
            }
            else
            {
                OpenEvent._init.ToOpenHint("阿汪还不饿");
                return;
            }
        }
        // The refill uses the hunger read before eating. Only after it are _lastEatTime and
        // _hungerMax reset, so later recomputes count down from the new level.
        _ai.ToAIEat();
        // The gain is the missing hunger (100 - old), scaled by the ratio GameController derives
        // from this food and the amount the pet needs.
        ToSetHungerNum((int)((100 - _hungerOld) * GameController._init.ToSetHungerRatio(_petFood, ToSetTakeFoodNum(_petFood._setHungerNum))));
        _lastEatTime = GameController._init.ToNoNetGetTime(false);
        _hungerMax = _hungerNum;
        // Each of the food's bonuses then feeds a stat; ToSetActionNum only adds a nonzero value,
        // while 0 would recompute it.
        ToAddAffinity(_petFood._setAffinityNum);
        ToAddHealthNum(_petFood._setHealthNum);
        ToAddMoodNum(_petFood._setMoonNum);
        ToSetActionNum(_petFood._setActionNum);
    }

    /// <summary>
    /// 初始化宠物
    /// </summary>
    /// <param name="_petKind"></param>
    public void ToInitPet(AllEnum.EPet _petKind)
    {
        this._species = _petKind;
        this._getTime = GameController._init.ToNoNetGetTime(false);
        this._lastEatTime = GameController._init.ToNoNetGetTime(false);
        this._petState = AllEnum.EPetState.Normal;
        this._petCharacter = (System.Enum.GetValues(typeof(AllEnum.EPetCharacter)) as AllEnum.EPetCharacter[])[UnityEngine.Random.Range(0, 2)];
        this._age = UnityEngine.Random.Range(0.3f, 8.5f);
        this._isCard = false;
        // Hunger is forced to 80 with a ceiling of 80, then each stat setter seeds its value.
        // ToClean and ToVacc then start both care timers at the current time.
        _hungerMax = 80;
        ToSetHungerNum(0, 80);
        ToAddAffinity(30);
        ToAddHealthNum(100);
        ToAddMoodNum(60);
        ToSetActionNum(0);
        ToClean();
        ToVacc();
    }

    /// <summary>
    /// 设置清洁
    /// </summary>
    public void ToClean()
    {
        this._lastCleanTime = GameController._init.ToNoNetGetTime(false);
        _healthChange = 0;
        // _lastCleanTime is set first so the health recompute measures zero elapsed time and
        // returns full health; adding 0 keeps _healthChange at 0, so health decays from the bath.
        ToAddHealthNum(0);
        _lastCleanTime = GameController._init.ToNoNetGetTime(false);
    }

    /// <summary>
    /// 设置免疫
    /// </summary>
    public void ToVacc()
    {
        _lastVaccinationTime = GameController._init.ToNoNetGetTime(false);
        // The next vaccination is set to 720 time units after this one, as computed by
        // GameController.
        _nextVaccinationTime = GameController._init.ToCountTimePassOneTimeDistance(_lastVaccinationTime, 720);
    }

    /// <summary>
    /// 如果没有添加到GameController，就进行添加
    /// </summary>
    private void ToAddThisToGameController()
    {
        // Returns as soon as this pet is in GameController's list; otherwise it asks
        // GameController to refresh the list and checks again, repeating until the pet appears.
        foreach(Pet _p in GameController._init._petList)
        {
            if (_p == this) return;
        }
        GameController._init.ToFindPet();
        ToAddThisToGameController();
    }

    /// <summary>
    /// 出门遛达
    /// </summary>
    public void ToGoOut()
    {
        // A walk costs 5 hunger, which also lowers _hungerMax so it persists, adds 3 mood and 2
        // accumulated affinity, and records the play time.
        ToSetHungerNum(-5);
        ToAddMoodNum(3);
        ToAddAffinity(2);
        this._lastPlayTime = GameController._init.ToNoNetGetTime(false);
    }

    /// <summary>
    /// 使用卡片
    /// </summary>
    public void ToAddCard()
    {
        this._isCard = true;
    }

    /// <summary>
    /// 重新设置所有数值
    /// </summary>
    public void ToStartGameSetNum()
    {
        // Passing 0 refreshes hunger, affinity and health from elapsed time without changing them
        // and recomputes action; mood is only re-clamped.
        ToSetHungerNum(0);
        ToAddAffinity(0);
        ToAddHealthNum(0);
        ToAddMoodNum(0);
        ToSetActionNum(0);
    }

    /// <summary>
    /// 改写结构体
    /// </summary>
    public PetStruct ToWriteStruct()
    {
        // Includes the private _hungerMax so the hunger countdown resumes from the same ceiling
        // after loading.
        PetStruct _new = new PetStruct()
        {
            _ID = this._ID,
            _species = this._species,
            _name = this._name,
            _getTime = this._getTime,
            _lastEatTime = this._lastEatTime,
            _lastPlayTime = this._lastPlayTime,
            _actionNum = this._actionNum,
            _moodNum = this._moodNum,
            _petState = this._petState,
            _petCharacter = this._petCharacter,
            _age = this._age,
            _isCard = this._isCard,
            _affinity = this._affinity,
            _affinityChange = this._affinityChange,
            _hungerNum = this._hungerNum,
            _takeFoodNum = this._takeFoodNum,
            _healthNum = this._healthNum,
            _healthChange = this._healthChange,
            _lastVaccinationTime = this._lastVaccinationTime,
            _nextVaccinationTime = this._nextVaccinationTime,
            _lastCleanTime = this._lastCleanTime,
            _hungerMax = this._hungerMax
        };
        return _new;
    }

    /// <summary>
    /// 通过结构体转换为数据
    /// </summary>
    /// <param name="stru"></param>
    public void ToSetNumByPetStruct(PetStruct stru)
    {
        // Restores what ToWriteStruct saved; derived values are refreshed only when the setters
        // are next called, e.g. by ToStartGameSetNum.
        this._ID = stru._ID;
        this._species = stru._species;
        this._name = stru._name;
        this._getTime = stru._getTime;
        this._lastEatTime = stru._lastEatTime;
        this._lastPlayTime = stru._lastPlayTime;
        this._actionNum = stru._actionNum;
        this._moodNum = stru._moodNum;
        this._petState = stru._petState;
        this._petCharacter = stru._petCharacter;
        this._age = stru._age;
        this._isCard = stru._isCard;
        this._affinity = stru._affinity;
        this._affinityChange = stru._affinityChange;
        this._hungerNum = stru._hungerNum;
        this._takeFoodNum = stru._takeFoodNum;
        this._healthNum = stru._healthNum;
        this._healthChange = stru._healthChange;
        this._lastVaccinationTime = stru._lastVaccinationTime;
        this._nextVaccinationTime = stru._nextVaccinationTime;
        this._lastCleanTime = stru._lastCleanTime;
        this._hungerMax = stru._hungerMax;
    }
}
