/*
 * Idle (crouching) action. It plays Idle for a random 5 to 10 units, advancing 0.02 per tick, then
 * asks the AI for the next action. ToEnd clears the counters when another action interrupts it.
 */
using UnityEngine;

public class AIIdle : AnimalAIAction
{
    private float _nowTime;
    private float _timer = 5f;   //发呆时间耗尽
    private bool _choice = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_choice)
        {
            // This replaces the initial 5, so the field initializer never sets the length; a roll
            // of 7.5 lasts 375 ticks.
            _timer = UnityEngine.Random.Range(5f, 10f);
            ai.ToSetAnimator("Idle");
            _choice = false;
        }

        _nowTime += 0.02f;
        if (_nowTime >= _timer)
        {
            _timer = 0f;
            _nowTime = 0f;
            _choice = true;
            ai.ToGetAction();
        }
    }
    public override void ToEnd()
    {
        _timer = 0f;
        _nowTime = 0f;
        _choice = true;
    }
}
