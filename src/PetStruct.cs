using UnityEngine;

/// <summary>
/// 宠物结构体
/// </summary>
public struct PetStruct
{
    /// <summary>
    /// 专属ID
    /// </summary>
    public int _ID;
    /// <summary>
    /// 宠物物种
    /// </summary>
    public AllEnum.EPet _species;
    /// <summary>
    /// 名字
    /// </summary>
    public string _name;
    /// <summary>
    /// 获取时间
    /// </summary>
    public TimeStruct _getTime;
    /// <summary>
    /// 上次喂食时间
    /// </summary>
    public TimeStruct _lastEatTime;
    /// <summary>
    /// 上次玩耍时间
    /// </summary>
    public TimeStruct _lastPlayTime;
    /// <summary>
    /// 体力值
    /// </summary>
    public int _actionNum;
    /// <summary>
    /// 心情值
    /// </summary>
    public int _moodNum;
    /// <summary>
    /// 宠物状态
    /// </summary>
    public AllEnum.EPetState _petState;
    /// <summary>
    /// 宠物个性
    /// </summary>
    public AllEnum.EPetCharacter _petCharacter;
    /// <summary>
    /// 年龄
    /// </summary>
    public float _age;
    /// <summary>
    /// 是否生成卡片
    /// </summary>
    public bool _isCard;
    /// <summary>
    /// 亲密度
    /// </summary>
    public int _affinity;
    /// <summary>
    /// 亲密度变化值
    /// </summary>
    public int _affinityChange;
    /// <summary>
    /// 饱腹度数量
    /// </summary>
    public int _hungerNum;
    /// <summary>
    /// 采集食物值
    /// </summary>
    public int _takeFoodNum;
    /// <summary>
    /// 上限值
    /// </summary>
    public int _hungerMax;
    /// <summary>
    /// 健康值
    /// </summary>
    public int _healthNum;
    /// <summary>
    /// 健康值改变
    /// </summary>
    public int _healthChange;
    /// <summary>
    /// 上次打疫苗时间
    /// </summary>
    public TimeStruct _lastVaccinationTime;
    /// <summary>
    /// 下次打疫苗时间
    /// </summary>
    public TimeStruct _nextVaccinationTime;
    /// <summary>
    /// 上次清洁时间
    /// </summary>
    public TimeStruct _lastCleanTime;

}
