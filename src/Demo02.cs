/*
 * Holds Demo records keyed by ID, which Instrument.ToDDD fills through the static _init, and
 * writes lists or dictionaries as JSON files under Application.dataPath/Txt through IOHelper.
 */
using System.Collections.Generic;
using UnityEngine;

public class Demo02 : MonoBehaviour
{
    public List<Demo> list;
    //新建字典
    public Dictionary<int, Demo> dic;
    public static Demo02 _init;
    void Awake()
    {
        // Each Awake overwrites _init with no null check, so the last instance to wake is the one
        // others reach.
        _init = this;
        dic = new Dictionary<int, Demo>();
        list = new List<Demo>();
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void ToReadWrite()
    {
        Debug.Log(dic.Count + "长度");
    }

    #region List类型
    /// <summary>
    /// 保存List类型的数据
    /// </summary>
    /// <param name="save"></param>
    public void ToWriteSave(List<Demo> save)
    {
        IOHelper.CreateDirectory(Application.dataPath + "/Txt");
        IOHelper.SetData(Application.dataPath + "/Txt/GameData.json", save);
    }
    #endregion
    #region   Dic类型
    /// <summary>
    /// 保存字典类型的数据
    /// </summary>
    /// <param name="save"></param>
    public void ToWriteSaveDic(Dictionary<int, Demo> save)
    {
        Dictionary<int, Demo> saveDic = new Dictionary<int, Demo>();
        // Assumes the keys run 1..Count: with Count 3 it copies keys 1, 2 and 3, and a key missing
        // from that range throws KeyNotFoundException.
        for (int i = 1; i < save.Count + 1; i++)
        {
            saveDic.Add(i, save[i]);
        }
        IOHelper.CreateDirectory(Application.dataPath + "/Txt");
        IOHelper.SetData(Application.dataPath + "/Txt/GameDataDic.json", saveDic);
    }

    #endregion
}
