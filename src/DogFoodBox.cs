/*
 * A tappable dog food box: a tap plays the "ui" clip and spawns the dog food inventory prefab
 * under UICanvas at the box's screen position, a new copy each tap. Its first child marks whether
 * food is present; Start hides it and ToSetFood switches it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 狗粮箱子
/// </summary>
public class DogFoodBox : MonoBehaviour, ITouch
{
    /// <summary>
    /// Set by the first instance to wake; later ones don't replace it.
    /// </summary>
    public static DogFoodBox _init;

    void Awake()
    {
        if (_init == null)
        {
            _init = this;
        }
    }
    /// <summary>
    /// 点击，打开食品库存
    /// </summary>
    public void ITouchClick()
    {
        ToOpenFood();
    }
    /// <summary>
    /// 在我们  设计不需要保持点击
    /// </summary>
    public void ITouchStay()
    {
    }

    // Use this for initialization
    void Start()
    {
        ToSetFood(false, 0);
    }
    void ToOpenFood()
    {
        AudioController._init.ToPlayClip("ui");

        RectTransform FoodUI = Instantiate(Resources.Load<RectTransform>(AllStatic._dogFoodUI));
        FoodUI.parent = UnityEngine.GameObject.Find("UICanvas").transform;
        FoodUI.position = UnityEngine.Camera.main.WorldToScreenPoint(this.transform.position);
    }
    /// <summary>
    /// 根据主人状态，确定是否还有食物
    /// </summary>
    public void ToSetFood(bool a, int i = 1)
    {
        transform.GetChild(0).gameObject.SetActive(a);
    }
}
