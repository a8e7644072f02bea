/*
 * Resisting action with a fixed length. It requests the Revolt animation once, counts 0.02 per
 * tick up to 3 units (150 ticks), then clears its counters and asks the AI for a new action.
 */
using UnityEngine;

public class AIRevolt : AnimalAIAction
{
    private float _nowTime; //已时间
    private float _timer = 3f;   //时间耗尽
    private bool _chase = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_chase)
        {
            ai.ToSetAnimator("Revolt");
            _chase = false;
        }

        _nowTime += 0.02f;
        if (_nowTime >= _timer)
        {
            _nowTime = 0f;
            _chase = true;
            ai.ToGetAction();
        }
    }
}
