using System.Collections.Generic;

/// <summary>
/// 保存的数据
/// </summary>
public struct SaveList
{
    /// <summary>
    /// 工作模式
    /// </summary>
    public AllEnum.EWork _work;
    /// <summary>
    /// 上次离开时间
    /// </summary>
    public TimeStruct _lastTime;
    /// <summary>
    /// 我的宠物
    /// </summary>
    public List<PetStruct> _myPetListNum;
    /// <summary>
    /// 背包物品ID-道具ID
    /// </summary>
    public List<InstrumentDic> _instrumentList;
    /// <summary>
    /// 图册
    /// </summary>
    public List<int> _photoList;
    /// <summary>
    /// 金币数量
    /// </summary>
    public int GoldNum;
    /// <summary>
    /// 背景音乐声音大小
    /// </summary>
    public float _bgmVolume;
    /// <summary>
    /// 动效声音大小
    /// </summary>
    public float _clipVolume;
    /// <summary>
    /// 上次事件触发的时间
    /// </summary>
    public TimeStruct _lastEventTime;
}
