/*
 * Sleep action. On its first tick it rolls a length and picks an animation by bed ownership, then
 * counts 0.02 per tick. When the count reaches the length it asks the AI for the next action and
 * clears itself. ToEnd gives the same reset when the sleep is interrupted.
 */
using UnityEngine;

public class AISleep : AnimalAIAction
{
    private float _timer;   //睡觉时间耗尽
    private float _nowTime; //已睡觉时间
    private bool _chase = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_chase)
        {
            // The length is 60 to 200 units, which is 3000 to 10000 ticks.
            _timer = UnityEngine.Random.Range(60f, 200f);
            // Bed ownership is read only when each sleep starts. It chooses between the Sleep and
            // SleepNoBed animations.
            if (ai.ToHaveBed())
            {
                ai.ToSetAnimator("Sleep");
            }
            else
            {
                ai.ToSetAnimator("SleepNoBed");
            }
            _chase = false;
        }

        _nowTime += 0.02f;
        if (_nowTime >= _timer)
        {
            // ToGetAction only replaces the AI's current action, so resetting this instance
            // afterwards still prepares it for the next sleep.
            ai.ToGetAction();
            _timer = 0f;
            _nowTime = 0f;
            _chase = true;
        }
    }
    public override void ToEnd()
    {
        _timer = 0f;
        _nowTime = 0f;
        _chase = true;
        Debug.Log("停止睡觉");
    }
}
