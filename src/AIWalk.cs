/*
 * Wandering action. On start it plays Walk, rolls a 10 to 30 unit duration and picks a random x
 * target near the pet. Each tick it steps 0.02 toward the target, retargets on arrival or at the x
 * bounds, and faces the side of the target. The duration only advances while the AI's _canWalk is
 * set. When it runs out, the action resets and asks the AI for a new action.
 */
using UnityEngine;

public class AIWalk : AnimalAIAction
{
    private float _timer;
    private float _nowTime;
    public float _moveSpeed = 0.02f;
    public Vector3 _tarPos;
    public float[] _moveRange = new float[] { -4, 7 };
    private bool _choice = true;
    private float _speed = 0.02f;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_choice)
        {
            ai.ToSetAnimator("Walk");
            _timer = Random.Range(10f, 30f);
            // Integer Range excludes its max, so the offset is -10 to 9. From x 2, a roll of -3
            // aims at -1.
            _tarPos = new Vector3(transfrom.position.x + Random.Range(-10, 10), transfrom.position.y, transfrom.position.z);
            _choice = false;
        }

        // Returning here also skips the timer, so paused time does not count toward the walk.
        if (!ai._canWalk)
        {
            return;
        }

        transfrom.position = Vector3.MoveTowards(transfrom.position, _tarPos, _speed);

        // Within 0.2 of the target, a new target is picked the same way, so the pet keeps
        // wandering until the duration ends.
        if (Vector3.Distance(transfrom.position, _tarPos) <= 0.2f)
        {
            _tarPos = new Vector3(transfrom.position.x + Random.Range(-10, 10), transfrom.position.y, transfrom.position.z);
        }

        _nowTime += 0.02f;
        // The bounds are -4 and 7. Past either edge the target is pushed 5 to 14 inward; at x 7.3
        // the new target lies between -7.7 and 1.3. This repeats every tick until the pet is back
        // inside.
        if (transfrom.position.x <= _moveRange[0])
        {
            transfrom.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            _tarPos = new Vector3(transfrom.position.x + Random.Range(5, 15), transfrom.position.y, transfrom.position.z);
        }
        else if (transfrom.position.x >= _moveRange[1])
        {
            _tarPos = new Vector3(transfrom.position.x + Random.Range(-15, -5), transfrom.position.y, transfrom.position.z);
            transfrom.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        // Facing is set last from the target's side: yaw 0 when the target is at the same or
        // larger x, 180 otherwise. This overrides the rotation set at the edges.
        if (transfrom.position.x <= _tarPos.x)
        {
            transfrom.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (transfrom.position.x >= _tarPos.x)
        {
            transfrom.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        if (_nowTime >= _timer)
        {
            _timer = 0f;
            _nowTime = 0f;
            _choice = true;
            ai.ToGetAction();
        }
    }

    public void ToTurn(Transform transfrom)
    {
        transfrom.Rotate(new Vector3(0, 180, 0));
        _moveSpeed = -_moveSpeed;
    }
}
