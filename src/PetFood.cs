using UnityEngine;

/// <summary>
/// 宠物食物-一次性仪器
/// </summary>
public class PetFood : Instrument
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 饱食度-猫粮
    /// </summary>
    /// <returns></returns>
    public float ToSetHungerRatio(int num)
    {
        // Short stock returns the served fraction, e.g. 3 of 10 gives 0.3; full stock returns 1.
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
        // Clamps at zero; unlike the struct version, nothing is removed from the save.
        _residueFood += num;
        if (_residueFood < 0)
        {
            _residueFood = 0;
        }
        return _residueFood;
    }

}
