/*
 * Play action. It runs the Play animation for a random 3 to 10 units, advancing 0.02 per tick,
 * then asks the AI for a new action.
 */
using UnityEngine;
/// <summary>
/// 宠物玩耍
/// </summary>
public class AIPlay : AnimalAIAction
{
    private float _timer = 2f;
    private float _time;
    private bool _choice = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transform, Transform _targetPlay)
    {
        if (_choice)
        {
            _timer = Random.Range(3f, 10f);
            ai.ToSetAnimator("Play");
            _choice = false;
        }
        _time += 0.02f;
        if (_time >= _timer)
        {
            _choice = true;
            _time = 0;
            ai.ToGetAction();
        }
    }

    /// <summary>
    /// Setting _choice makes the next start roll a new _timer, so _timer needs no reset here.
    /// </summary>
    public override void ToEnd()
    {
        _choice = true;
        _time = 0;
    }
}
