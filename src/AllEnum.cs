/*
 * Nests the game's shared enums inside one MonoBehaviour, so other code names them as AllEnum.X;
 * for example, AllEnum.EWork holds the job saved during the tutorial.
 */
using UnityEngine;

public class AllEnum : MonoBehaviour {

    public enum ETodayType
    {
        Workday,//上班
        DayOff,
        StatutoryHoliday
    }
    public enum EJudge
    {
        True,
        False,
        Balance
    }

    public enum ENowState
    {
        Work,
        Rest
    }
    public enum EWork
    {
        Student,
        Office
    }
    public enum EPet
    {
        Cat, Dog, Rabbit, other
    }
    public enum EPetCharacter
    {
        Vivacious,//活泼
        Lazy//懒惰
    }
    public enum EPetMood
    {
        Happy,
        Hunger,//饥饿
        ShengQi//生气
    }
    public enum EPetState
    {
        Normal,//正常
        Ill//生病
    }
    public enum EWeek
    {
        /// <summary>
        /// No values are given explicitly, so Sunday is 0 and Saturday is 6 when an int is cast to
        /// EWeek.
        /// </summary>
        Sunday, Monday, Tuesday, Wednesday, Thrusday, Friday, Saturday
    }
}
