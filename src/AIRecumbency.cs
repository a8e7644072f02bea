/*
 * Reclining action. It plays Recumbency for a random 5 to 60 units of 0.02-per-tick time, then
 * asks the AI for the next action. ToEnd lets an interrupted recline start fresh.
 */
using UnityEngine;

public class AIRecumbency : AnimalAIAction
{
    private float _timer;
    private float _nowTime;
    private bool _chase = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_chase)
        {
            // This gives 250 to 3000 ticks; a roll of 20 lasts 1000 ticks.
            _timer = UnityEngine.Random.Range(5f, 60f);
            ai.ToSetAnimator("Recumbency");
            _chase = false;
        }

        _nowTime += 0.02f;
        if (_nowTime >= _timer)
        {
            _timer = 0f;
            _nowTime = 0f;
            _chase = true;
            ai.ToGetAction();
        }
    }
    public override void ToEnd()
    {
        _timer = 0f;
        _nowTime = 0f;
        _chase = true;
    }
}
