/*
 * Enjoy action with a fixed length. It requests the Touch animation once, counts 0.02 per tick up
 * to 2 units (100 ticks), then clears its counters and asks the AI for the next action.
 */
using UnityEngine;

public class AIEnjoy : AnimalAIAction
{
    private float _nowTime;
    private float _timer = 2f;
    private bool _chase = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_chase)
        {
            ai.ToSetAnimator("Touch");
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
