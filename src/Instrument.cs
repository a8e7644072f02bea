/*
 * Holds the tunable stats of a tappable item: stock, price and, per the inspector headers, its
 * effects on hunger, mood, behaviour, health and affinity. ToSetNum loads every stat from an
 * InstrumentDic record, and ToDDD copies the same stats into a Demo entry in Demo02's shared
 * dictionary. InstrumentDic mirrors those fields as a value type and carries the stock arithmetic
 * for consuming and restocking.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 仪器基类
/// </summary>
public class Instrument : MonoBehaviour, ITouch
{
    /// <summary>
    /// ID号
    /// </summary>
    public int _ID;
    /// <summary>
    /// 产品名称
    /// </summary>
    public string _name;
    /// <summary>
    /// 初次介绍
    /// </summary>
    [Header("介绍")] public string _introduceText;
    /// <summary>
    /// 剩余数量
    /// </summary>
    [Header("耐久")] public int _residueFood;
    /// <summary>
    /// 一个新产品增加数量
    /// </summary>
    [Header("新产品增加耐久")] public int _newResidueFood;
    /// <summary>
    /// 单件商品价格
    /// </summary>
	[Header("价格")] public int _price;
    //对饱食度影响倍数
    [Header("对饱食度影响倍数")] public float _setHungerNum;
    /// <summary>
	/// 饱食度
	/// </summary>
    [Header("对饱食度影响")] public float _setHunger;
    //对心情度影响
    [Header("对心情值影响")] public int _setMoonNum;
    //行为度影响
    [Header("对行为度影响")] public int _setActionNum;
    //健康度影响
    [Header("对健康度影响")] public int _setHealthNum;
    //对亲密度影响
    [Header("对亲密度影响")] public int _setAffinityNum;
    //损坏速度-使用设备一天后损坏程度
    [Header("损坏速度")] public int _destorySpeed;

    /// <summary>
    /// Empty here; subclasses override these to react to taps and holds.
    /// </summary>
    public virtual void ITouchClick()
    {
    }
    public virtual void ITouchStay()
    {
    }
    /// <summary>
    /// Builds a Demo snapshot of all the stats and adds it under _ID only if that ID is not yet
    /// present, so the first instrument with a given ID wins and later ones are ignored.
    /// </summary>
    public void ToDDD()
    {
        Demo A = new Demo();
        A._destorySpeed = this._destorySpeed;
        A._ID = this._ID;
        A._introduceText = this._introduceText;
        A._name = this._name;
        A._price = this._price;
        A._residueFood = this._residueFood;
        A._newResidueFood = this._newResidueFood;
        A._setActionNum = this._setActionNum;
        A._setAffinityNum = this._setAffinityNum;
        A._setHealthNum = this._setHealthNum;
        A._setHungerNum = this._setHungerNum;
        A._setHunger = this._setHunger;
        A._setMoonNum = this._setMoonNum;

        if (Demo02._init.dic.ContainsKey(_ID) == false)
        {
            Demo02._init.dic.Add(_ID, A);
        }

    }
    /// <summary>
    /// 读取数据库的数据
    /// </summary>
    public void ToSetNum(InstrumentDic dic)
    {
        // Overwrites every stat, _ID included, with the record's values.
        _destorySpeed = dic._destorySpeed;
        _ID = dic._ID;
        _introduceText = dic._introduceText;
        _name = dic._name;
        _price = dic._price;
        _residueFood = dic._residueFood;
        _newResidueFood = dic._newResidueFood;
        _setActionNum = dic._setActionNum;
        _setAffinityNum = dic._setAffinityNum;
        _setHealthNum = dic._setHealthNum;
        _setHunger = dic._setHunger;
        _setHungerNum = dic._setHungerNum;
        _setMoonNum = dic._setMoonNum;

    }
}
/// <summary>
/// 仪器数据库
/// </summary>
public struct InstrumentDic
{
    //ID号-对应属性和商店里的排序
    public int _ID;
    //名称
    public string _name;
    //介绍
    public string _introduceText;
    //剩余数量
    public int _residueFood;
    //一个新产品增加数量
    public int _newResidueFood;
    //价格
    public int _price;
    //对饱食度影响倍数
    public float _setHungerNum;
    //对饱食度影响
    public float _setHunger;
    //对心情度影响
    public int _setMoonNum;
    //行为度影响
    public int _setActionNum;
    //健康度影响
    public int _setHealthNum;
    //对亲密度影响
    public int _setAffinityNum;
    //损坏速度-使用设备一天后损坏程度
    public int _destorySpeed;

    /// <summary>
    /// 饱食度-猫粮
    /// </summary>
    /// <returns></returns>
    public float ToSetHungerRatio(int num)
    {
        // Consumes num units and returns the fraction actually served: stock 3 for num 5 returns
        // 0.6 and empties the stock, while stock 8 for num 5 leaves 3 and returns 1. As a struct,
        // these methods change only the copy they are called on, so a copy taken from a list or
        // dictionary must be written back to keep the change.
        if (_residueFood < num)
        {
            float a = (float)_residueFood / num;
            _residueFood = 0;
            return a;
        }
        else
        {
            ToSetResidueFood(-num);
            return 1;
        }
    }

    /// <summary>
    /// 重置猫粮-一次性设备
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public int ToSetResidueFood(int num)
    {
        // A negative num removes stock; a result below zero is clamped to 0 and this value is
        // passed to Remove on the saved instrument list.
        _residueFood += num;
        if (_residueFood < 0)
        {
            _residueFood = 0;
            GameController._init._save._instrumentList.Remove(this);
        }
        return _residueFood;
    }
    /// <summary>
    /// 再次上架使用
    /// </summary>
    public void ToAddNew()
    {
		Debug.Log ("ddd");
        // Restocks by adding the per-purchase amount to whatever remains.
        _residueFood += _newResidueFood;
    }
}
