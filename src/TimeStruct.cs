using UnityEngine;
/// <summary>
/// 计时器-精确到秒
/// 命名规则：名字+struct
/// </summary>
public struct TimeStruct 
{
    /// <summary>
    /// 年
    /// </summary>
    public int year;
    /// <summary>
    /// 月
    /// </summary>
    public int mouth;
    /// <summary>
    /// 日
    /// </summary>
    public int day;
    /// <summary>
    /// 时
    /// </summary>
    public int hour;
    /// <summary>
    /// 分
    /// </summary>
    public int min;
    /// <summary>
    /// 秒
    /// </summary>
    public int sec;
}
