/// <summary>
/// Plain value type: assigning or passing it copies every field, so a changed copy of an item does
/// not update the source. String fields default to null and numbers to zero until set, so an unset
/// item reads as free and without effect.
/// </summary>
public struct Demo
{
    /// <summary>
    /// 专属ID
    /// </summary>
    public int _ID;
    /// <summary>
    /// 道具名称
    /// </summary>
    public string _name;
    /// <summary>
    /// 道具介绍
    /// </summary>
    public string _introduceText;
    /// <summary>
    /// 剩余食物
    /// </summary>
    public int _residueFood;
    /// <summary>
    /// 消耗后的剩余食物数量
    /// </summary>
    public int _newResidueFood;
    /// <summary>
    /// 道具的价格
    /// </summary>
    public int _price; 
    /// <summary>
    /// 饱腹度增加数量
    /// </summary>

    public float _setHungerNum;
    /// <summary>
    /// 饥饿值
    /// </summary>
    public float _setHunger;
    /// <summary>
    /// 月亮石数量
    /// </summary>
    public int _setMoonNum;
    /// <summary>
    /// 体力值
    /// </summary>
    public int _setActionNum;
    /// <summary>
    /// 健康值
    /// </summary>
    public int _setHealthNum;
    /// <summary>
    /// 亲密度数量
    /// </summary>
    public int _setAffinityNum;
    /// <summary>
    /// 消耗食物的速度
    /// </summary>
    public int _destorySpeed;
}
