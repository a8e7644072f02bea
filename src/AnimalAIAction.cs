/*
 * Base pet action. AnimalAI.Update calls ToAction every frame, and ToSetAction calls ToEnd before
 * switching away. Both methods are empty here.
 */
using UnityEngine;

public class AnimalAIAction
{
    //更新行动
    public virtual void ToAction(Animator _ani, AnimalAI ai, Transform transform, Transform _targetPlay)
    {
    }
    //停止行动
    public virtual void ToEnd()
    {
    }
}
