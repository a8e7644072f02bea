/*
 * Start reads GameController's instrument dictionary through ToReadInstrumentDicJson and has the
 * child CommodityMask set up its buttons; ToCloseShop plays the ui clip and hides the shop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    //组件
    GameObject _commodityButton;
    GameObject _petButton;
    GameObject _hospitalButton;

    GameObject _commodityMask;
    GameObject _petMask;
    GameObject _hospitalMask;


    // Use this for initialization
    void Start()
    {
        ToReadInstrumentDicJson();
        GetComponentInChildren<CommodityMask>().ToSetCommendButtonInstrument();
    }

    public void ToCloseShop()
    {
        AudioController._init.ToPlayClip("ui");
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 返回搜索字典
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, InstrumentDic> ToReadInstrumentDicJson()
    {
        // Returns the shared dictionary itself, so changes made through it reach GameController.
        return GameController._init._dic;
    }
}
