/*
 * Walks the pet along x toward _targetPlay at 0.02 per tick, keeping its own y and z. Within 0.5
 * of the target it hands off by the target's name: food boxes start eating, sleep spots start
 * sleeping, and anything else asks for a new random action. While the AI's _canWalk is false,
 * movement and turning stop, but the Walk animation is still requested.
 */
using UnityEngine;

public class AIFindWay
: AnimalAIAction
{
    private float _timer;
    private float _nowTime;
    private float _dis = 10;
    private bool _choice = true;
    private float _speed;
    private bool _isNearTargt;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transform, Transform _targetPlay)
    {
        _speed = 0.02f;
        ai.ToSetAnimator("Walk");

        if (!ai._canWalk)
        {
            return;
        }

        // Distance is measured to a point with the target's x and the pet's own y and z, so only
        // horizontal separation decides arrival.
        _dis = Vector3.Distance(_ani.transform.position, new Vector3(_targetPlay.position.x, transform.position.y, transform.position.z));

        transform.position = Vector3.MoveTowards(transform.position, new Vector3(_targetPlay.position.x, transform.position.y, transform.position.z), _speed);
        if (_dis <= 0.5f)
        {
            _isNearTargt = true;
        }
        else
        {
            _isNearTargt = false;
        }

        // Face yaw 0 when the target lies at larger x and yaw 180 when it lies at smaller x; equal
        // x keeps the current rotation.
        if (!_isNearTargt)
        {
            if (_targetPlay.position.x > transform.position.x)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            else if (_targetPlay.position.x < transform.position.x)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
        }
        else if (_targetPlay.name == "CatFoodBox" || _targetPlay.name == "DogFoodBox")
        {
            ai.ToSetAction("吃饭");
        }

        else if (_targetPlay.name == "CatSleep" || _targetPlay.name == "DogSleep")
        {
            ai.ToSetAction("睡觉");
        }
        else
        {
            ai.ToGetAction();
        }
    }

    public override void ToEnd()
    {
        base.ToEnd();
    }
}
