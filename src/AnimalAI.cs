/*
 * Runs one pet's behaviour as a small state machine. Each frame Update ticks the current
 * AnimalAIAction. A finished action calls ToGetAction, or it calls ToSetAction to hand off to a
 * named action, as find-way does with eating and sleeping. ToGetAction draws 0 to 100 and picks
 * from a dictionary of per-pet action instances, using the day or night table from the
 * GameController and the pet's _actionNum. Actions play animations through ToSetAnimator, and the
 * public ToAI methods redirect the current action from outside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimalAI : MonoBehaviour
{
    private float _timer;
    public Animator _ani;
    /// <summary>
    /// The action ticked every frame. It stays null until the first Update's catch or a ToSetAction
    /// call fills it.
    /// </summary>
    private AnimalAIAction _nowAction;
    /// <summary>
    /// The keys are the action names that ToSetAction and the selectors use. The values are
    /// instances this AI owns, so each pet keeps its own timers.
    /// </summary>
    public Dictionary<string, AnimalAIAction> _actionDictionary;
    private Transform _sleepTarget;
    private Transform _foodTarget;
    public Pet _thisPet;
    public GameController _gameController;
    /// <summary>
    /// Where find-way walks and where eating takes food from. It starts as the pet's own transform.
    /// </summary>
    public Transform _targetPlay;
    public string _nowAnimationName;
    /// <summary>
    /// Read by the walk and find-way actions and set through AICanWalk. While it is false those
    /// actions hold position.
    /// </summary>
    public bool _canWalk;

    /// <summary>
    /// 猫食盒or狗碗
    /// </summary>
    public Transform FoodTarget
    {
        // The box is found once by hierarchy path and then cached. Cats get CatFoodBox and every
        // other species gets DogFoodBox; the setter can override the choice.
        get
        {
            if (_foodTarget == null)
            {
                if (ThisPet._species == AllEnum.EPet.Cat)
                {
                    _foodTarget = GameObject.Find("InstrumentS/CatFoodBox").transform;
                    Debug.Log($"{_foodTarget.name}这里找");
                }
                else
                {
                    _foodTarget = GameObject.Find("InstrumentS/DogFoodBox").transform;
                }
            }
            return _foodTarget;
        }
        set => _foodTarget = value;
    }
    /// <summary>
    /// 猫猫狗狗的睡觉场所
    /// </summary>
    public Transform SleepTarget
    {
        // The spot is found once by object name and cached, using the cat spot for cats and the
        // dog spot for any other species. Find-way checks these same names on arrival.
        get
        {
            if (_sleepTarget == null)
            {
                if (ThisPet._species == AllEnum.EPet.Cat)
                {
                    _sleepTarget = GameObject.Find("CatSleep").transform;
                }
                else
                {
                    _sleepTarget = GameObject.Find("DogSleep").transform;
                }
            }
            return _sleepTarget;
        }
    }
    /// <summary>
    /// Fetches the Pet component lazily for code that may run before OnEnable has filled _thisPet.
    /// </summary>
    public Pet ThisPet { get { if (_thisPet == null) { _thisPet = GetComponent<Pet>(); } return _thisPet; } }

    /// <summary>
    /// This runs on every enable, so each enable rebuilds the dictionary with fresh action
    /// instances and points _targetPlay back at the pet itself.
    /// </summary>
    private void OnEnable()
    {
        _gameController = GameController._init;
        _thisPet = GetComponent<Pet>();
        _ani = GetComponent<Animator>();
        _targetPlay = transform;
        ToInitializeDic();
    }
    void Start()
    {
    }

    void Update()
    {
        try
        {
            // _nowAction is null at first, so the first call throws and the catch picks the first
            // action. A later exception inside an action also replaces that action without calling
            // its ToEnd.
            _nowAction.ToAction(_ani, this, transform, _targetPlay);
        }
        catch
        {
            ToGetAction();
        }
    }

    /// <summary>
    /// 猫猫或狗狗随机行为
    /// </summary>
    public void ToGetAction()
    {
        // These fall back to component and scene lookups when OnEnable has not filled the fields.
        if (_thisPet == null)
        {
            _thisPet = GetComponent<Pet>();
        }
        if (_gameController == null)
        {
            _gameController = GameObject.Find("GameController").GetComponent<GameController>();
        }
        // Integer Range excludes its max, so randomNum is 0 to 100. That makes 101 values, and a
        // band such as <= 10 covers 11 of them.
        int randomNum = UnityEngine.Random.Range(0, 101);
        if (!_gameController.ToTimeIsDark())
        {
            // The new action is assigned directly and the old action's ToEnd is not called here.
            // Finishing actions reset their own counters before they call this method.
            _nowAction = ToDayTimeAction(_thisPet._actionNum, randomNum);
        }
        else
        {
            _nowAction = ToNightAction(_thisPet._actionNum, randomNum);
        }
    }

    #region 白天行为选择
    private AnimalAIAction ToDayTimeAction(int actionNum, int randomNum)
    {
        // Cumulative thresholds on randomNum choose among sleep, play, run, walk, recline and idle
        // inside a band picked by _actionNum (>= 90, 80, 60, 30, 10, else). Lower _actionNum
        // widens the sleep slice from 10 to 40. For actionNum 85 and randomNum 35 the >= 80 band
        // applies; 35 passes 15 and 30 and stops at <= 40, so the run action is returned.
        AnimalAIAction actio = new AnimalAIAction();
        if (actionNum >= 90)
        {
            if (randomNum <= 10)
            {
                // Sleep is not started directly. The target becomes the sleep spot, and find-way
                // walks there and switches to sleep on arrival.
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToDayTimeAction(actionNum, randomNum);
                }
            }
            //玩20%
            else if (randomNum <= 30)
            {
                // Play can return the idle action instead and may fire a side event; see Play.
                actio = Play(actio);
            }
            //奔跑10%
            else if (randomNum <= 40)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走30%
            else if (randomNum <= 70)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧10%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲坐着20%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 80)
        {
            if (randomNum <= 15)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToDayTimeAction(actionNum, randomNum);
                }
            }
            else if (randomNum <= 30)
            {
                actio = Play(actio);
            }
            //奔跑10%
            else if (randomNum <= 40)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走20%
            else if (randomNum <= 60)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧15%
            else if (randomNum <= 75)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲着25%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 60)
        {
            if (randomNum <= 15)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToDayTimeAction(actionNum, randomNum);
                }
            }
            else if (randomNum <= 20)
            {
                actio = Play(actio);
            }
            //奔跑10%
            else if (randomNum <= 30)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走20%
            else if (randomNum <= 50)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧20%
            else if (randomNum <= 70)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲坐着30%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 30)
        {
            if (randomNum <= 25)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToDayTimeAction(actionNum, randomNum);
                }
            }
            else if (randomNum <= 35
            )
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 40)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走10%
            else if (randomNum <= 50)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧25%
            else if (randomNum <= 75)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲坐着25%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 10)
        {
            if (randomNum <= 30)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToDayTimeAction(actionNum, randomNum);
                }
            }
            else if (randomNum <= 35)
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 40)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走10%
            else if (randomNum <= 50)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧30%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲坐着20%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else
        {
            // Below 10, sleep takes values 0 to 40 (41 values) and recline takes the largest of
            // the remaining slices.
            if (randomNum <= 40)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToDayTimeAction(actionNum, randomNum);
                }
            }
            else if (randomNum <= 45)
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 50)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走5%
            else if (randomNum <= 55)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧30%
            else if (randomNum <= 85)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲坐着15%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        Debug.Log(actio);
        return actio;
    }
    #endregion

    #region 晚上行为选择
    /// <summary>
    /// 晚上行为
    /// </summary>
    /// <param name="actionNum"></param>
    /// <param name="randomNum"></param>
    /// <returns></returns>
    private AnimalAIAction ToNightAction(int actionNum, int randomNum)
    {

        // The bands are the same as in the day selector, but sleep gets a larger share of the
        // draw, from 30 up to 70 as _actionNum falls. For actionNum 50 and randomNum 62 the >= 30
        // band applies; 62 passes 60 and stops at <= 65, so Play decides.
        AnimalAIAction actio = new AnimalAIAction();
        if (actionNum >= 90)
        {
            if (randomNum <= 30)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToNightAction(actionNum, randomNum);
                }
            }

            //玩20%
            else if (randomNum <= 50)
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 55)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走15%
            else if (randomNum <= 70)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧10%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲坐着20%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 80)
        {
            if (randomNum <= 30)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToNightAction(actionNum, randomNum);
                }
            }
            else if (randomNum <= 45)
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 50)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走20%
            else if (randomNum <= 70)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧10%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲着20%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 60)
        {
            if (randomNum <= 40)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToNightAction(actionNum, randomNum);
                }
            }

            else if (randomNum <= 50)
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 55)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走15%
            else if (randomNum <= 70)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧10%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲着20%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 30)
        {
            if (randomNum <= 60)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToNightAction(actionNum, randomNum);
                }
            }

            else if
                (randomNum <= 65)
            {
                actio = Play(actio);
            }
            //奔跑5%
            else if (randomNum <= 70)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走5%
            else if (randomNum <= 75)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧5%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲着20%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else if (actionNum >= 10)
        {
            if (randomNum <= 70)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToNightAction(actionNum, randomNum);
                }
            }

            else if (randomNum <= 75)
            {
                actio = Play(actio);
            }
            //奔跑2%
            else if (randomNum <= 77)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走3%
            else if (randomNum <= 80)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧5%
            else if (randomNum <= 85)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲着15%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }
        else
        {
            if (randomNum <= 70)
            {
                _targetPlay = SleepTarget;
                if (_targetPlay != null)
                {
                    actio = _actionDictionary["寻路"];
                }
                else
                {
                    ToNightAction(actionNum, randomNum);
                }
            }

            else if (randomNum <= 71)
            {
                // Here play and run each get a single value, 71 and 72.
                actio = Play(actio);
            }
            //奔跑1%
            else if (randomNum <= 72)
            {
                actio = _actionDictionary["奔跑"];
            }
            //行走3%
            else if (randomNum <= 75)
            {
                actio = _actionDictionary["行走"];
            }
            //斜卧10%
            else if (randomNum <= 85)
            {
                actio = _actionDictionary["斜卧"];
            }
            //蹲着15%
            else
            {
                actio = _actionDictionary["蹲着"];
            }
        }

        return actio;
    }
    #endregion

    public void ToInitializeDic()
    {
        // The dictionary is cleared before the adds because Add throws on a duplicate key, and
        // this method runs on every enable and from ToSetAction's fallback.
        if (_actionDictionary == null)
        {
            _actionDictionary = new Dictionary<string, AnimalAIAction>();
        }

        _actionDictionary.Clear();


        // Each call creates new instances. The reference checks in ToAIEnjoy, ToAIRevolt and
        // ToAISurprise match only instances from the current dictionary.
        AIEat eat = new AIEat(); //吃饭
        AIIdle idle = new AIIdle(); //蹲着
        AIRecumbency recumbency = new AIRecumbency(); //斜卧
        AISleep sleep = new AISleep(); //睡觉
        AIWalk walk = new AIWalk(); //行走
        AIFindWay findway = new AIFindWay(); //寻路
        AIPlay play = new AIPlay(); //玩耍
        AIEnjoy enjoy = new AIEnjoy(); //享受
        AIRevolt revolt = new AIRevolt(); //反抗
        AISurprise surprise = new AISurprise(); //吃惊
        // AIRun is stored under the run key that the selectors and ToAIRevolt use.
        AIRun run = new AIRun(); //奔跑

        _actionDictionary.Add("吃饭", eat);
        _actionDictionary.Add("蹲着", idle);
        _actionDictionary.Add("斜卧", recumbency);
        _actionDictionary.Add("睡觉", sleep);
        _actionDictionary.Add("行走", walk);

        _actionDictionary.Add("寻路", findway);
        _actionDictionary.Add("玩耍", play);
        _actionDictionary.Add("享受", enjoy);
        _actionDictionary.Add("反抗", revolt);
        _actionDictionary.Add("吃惊", surprise);
        _actionDictionary.Add("奔跑", run);
    }

    /// <summary>
    /// 设置动画
    /// </summary>
    /// <param name="aniName"></param>
    public void ToSetAnimator(string aniName)
    {
        // Only one Animator bool is kept on: the previous name is switched off, the new one on,
        // and _nowAnimationName remembers it. A repeat request returns here, so actions such as
        // find-way can call this every tick.
        if (_nowAnimationName == aniName)
        {
            return;
        }
        //攻击和吃惊没法停止
        if (aniName == "Surorise" || aniName == "Revolt" || aniName == "Enjoy")
        {
            return;
        }
        //走路和跑步是一起的
        if (aniName == "Run" || aniName == "Walk")
        {
            // For Run or Walk the current bool is cleared before the general switch below.
            if (_nowAnimationName != null)
            {
                _ani.SetBool(_nowAnimationName, false);
            }
        }
        // With no previous name there is nothing to switch off. When current is Idle, a Walk
        // request sets Idle false and Walk true.
        if (_nowAnimationName == null)
        {
            _ani.SetBool(aniName, true);
            _nowAnimationName = aniName;
        }
        else
        {
            _ani.SetBool(_nowAnimationName, false);
            _ani.SetBool(aniName, true);
            _nowAnimationName = aniName;
        }
    }

    #region 吃饭
    /// <summary>
    /// 吃饭是一个持续行为
    /// </summary>
    public void ToAIEat()
    {
        // Eating takes two steps. First _targetPlay points at the food box and find-way walks
        // there; then AIFindWay switches to the eat action on arrival.
        Debug.Log("第二步吃饭");
        _targetPlay = FoodTarget;
        ToSetAction("寻路");
    }
    #endregion

    public bool ToSetAction(string actionName)
    {
        // A known name returns true after switching. The current action's ToEnd runs first so an
        // interrupted action resets, and the catch absorbs a null _nowAction.
        if (_actionDictionary.ContainsKey(actionName))
        {
            try
            {
                _nowAction.ToEnd();
            }
            catch
            {
                Debug.Log("End出错");
            }
            _nowAction = _actionDictionary[actionName];
            return true;
        }
        else
        {
            // An unknown name rebuilds the dictionary, draws a random action instead and returns
            // false.
            ToInitializeDic();
            ToGetAction();
            Debug.Log("字典出错");
            return false;
        }
    }
    public bool ToHaveToy()
    {
        // Asks the GameController singleton about instrument id 11 for cats and 12 for dogs. Any
        // other species gets false.
        if (ThisPet._species == AllEnum.EPet.Cat)
        {
            return GameController._init.ToGetHaveInstrument(11);
        }
        else if (ThisPet._species == AllEnum.EPet.Dog)
        {
            return GameController._init.ToGetHaveInstrument(12);
        }
        return false;
    }
    public bool ToHaveBed()
    {
        // Same lookup with id 7 for cats and 8 for dogs. AISleep uses the result to pick its
        // animation.
        if (ThisPet._species == AllEnum.EPet.Cat)
        {
            return GameController._init.ToGetHaveInstrument(7);
        }
        else if (ThisPet._species == AllEnum.EPet.Dog)
        {
            return GameController._init.ToGetHaveInstrument(8);
        }
        return false;
    }

    private AnimalAIAction Play(AnimalAIAction ai)
    {
        // Both outcomes can fire the same side event before returning. The event opens event panel
        // 23 for cats or 24 for dogs, or 0 for other species. It then calls ToAddGold with -300
        // when the save's work is Office, and otherwise only shows a hint.
        Debug.Log("判断玩01");
        if (ToHaveToy())
        {
            // Range(1, 100) yields 1 to 99, so with the toy the event fires on 3 of 99 draws.
            if (UnityEngine.Random.Range(1, 100) <= 3)
            {
                int id = 0;
                switch (ThisPet._species)
                {
                    case AllEnum.EPet.Cat:
                        id = 23;
                        break;
                    case AllEnum.EPet.Dog:
                        id = 24;
                        break;
                    default:
                        break;
                }
                Debug.Log("判断玩02");
                OpenEvent._init.ToOpenEventPanel(id);
                if (GameController._init._save._work == AllEnum.EWork.Office)
                {
                    Gold._init.ToAddGold(-300, true);
                }
                else
                {
                    OpenEvent._init.ToOpenHint("家人花费300元购买新家具");
                }

            }
            // With the toy, the play action is returned whether or not the event fired.
            ai = _actionDictionary["玩耍"];
            return ai;
        }
        else
        {
            Debug.Log("判断玩03");
            // Without the toy the event fires on 10 of 99 draws.
            if (UnityEngine.Random.Range(1, 100) <= 10)
            {
                int id = 0;
                switch (ThisPet._species)
                {
                    case AllEnum.EPet.Cat:
                        id = 23;
                        break;
                    case AllEnum.EPet.Dog:
                        id = 24;
                        break;
                }
                OpenEvent._init.ToOpenEventPanel(id);
                if (GameController._init._save._work == AllEnum.EWork.Office)
                {
                    Gold._init.ToAddGold(-300, true);
                }
                else
                {
                    OpenEvent._init.ToOpenHint("家人花费300元购买新家具");
                }

            }
            // Without the toy, play becomes the idle action.
            ai = _actionDictionary["蹲着"];
            return ai;
        }
    }
    public void ToAIEnjoy()
    {
        // Enjoy, revolt and surprise interruptions are ignored while the pet is eating or
        // sleeping. The check compares references against the dictionary instances.
        if (_nowAction != _actionDictionary["吃饭"]
            && _nowAction != _actionDictionary["睡觉"])
        {

            ToSetAction("享受");
        }
    }
    public void ToAIRevolt()
    {
        if (_nowAction != _actionDictionary["吃饭"]
            && _nowAction != _actionDictionary["睡觉"])
        {
            ToSetAction("反抗");
        }
        else if (_nowAction == _actionDictionary["睡觉"])
        {
            // A revolt during sleep switches the pet to the run action instead; a revolt while
            // eating is ignored.
            ToSetAction("奔跑");
        }
    }
    public void ToAISurprise()
    {
        // Surprise follows the same rule as enjoy: it is ignored during eating or sleeping.
        if (_nowAction != _actionDictionary["吃饭"]
            && _nowAction != _actionDictionary["睡觉"])
        {
            ToSetAction("吃惊");
        }
    }
}
