/*
 * Keeps the gold total in _GoldNum and shows it through _nowNum, which LateUpdate moves toward the
 * total a step at a time so the display counts up or down. ToAddGold applies changes with a
 * balance check for ordinary spending; ToSetGold sets both values at once.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 金钱UI
/// </summary>
public class Gold : MonoBehaviour
{
    public static Gold _init;
    //金钱数目
    public int _GoldNum;
    //展示的数据
    public Text _goldNumTxt;
    //改变中的数值
    public int _nowNum;

    void Awake()
    {
        if (_init == null)
        {
            _init = this;
            // Only the first instance becomes _init and is kept across scene loads.
            DontDestroyOnLoad(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        _nowNum = _GoldNum;
        GoldNumText.text = _nowNum.ToString();
    }

    public Text GoldNumText
    {
        get
        {
            if (_goldNumTxt == null)
            {
                // Found by child path on first use and cached afterwards.
                _goldNumTxt = transform.Find("GoldBG/GoldText").GetComponent<Text>();
            }
            return _goldNumTxt;
        }
    }

    void LateUpdate()
    {
        if (_nowNum != _GoldNum)
        {
            ToSetGoldNum();
        }
    }

    // 更改金钱 
    void ToSetGoldNum()
    {
        // Moves at most 11 per frame: going from 0 toward 50 shows 11, 22, 33, 44, then 50.
        _nowNum = (int)Mathf.MoveTowards(_nowNum, _GoldNum, 11f);
        GoldNumText.text = _nowNum.ToString();
    }

    /// <summary>
    /// 增加金钱
    /// </summary>
    /// <param name="num">增加数目</param>
    public bool ToAddGold(int num, bool isEvent)
    {
        // Non-event changes are refused with a hint when they would go below zero; event changes
        // always apply and are clamped to 0 afterwards, and accepted changes play the gold clip.
        if (isEvent == false)
        {
            if (_GoldNum + num < 0)
            {
                OpenEvent._init.ToOpenHint("当前金钱不足！");
                return false;
            }
        }
        _GoldNum += num;
        AudioController._init.ToPlayClip("gold");
        if (_GoldNum < 0)
        {
            _GoldNum = 0;
        }
        return true;
    }
    /// <summary>
    /// 重设金钱
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public int ToSetGold(int num)
    {
        _GoldNum = num;
        _nowNum = num;
        GoldNumText.text = _nowNum.ToString();
        return _GoldNum;
    }


}
