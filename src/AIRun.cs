using UnityEngine;

/// <summary>
/// 奔跑：和行走一样在_moveRange里找目标点，但是步子更大
/// </summary>
public class AIRun : AnimalAIAction
{
    private float _timer;
    private float _nowTime;
    public Vector3 _tarPos;
    public float[] _moveRange = new float[] { -4, 7 };
    private bool _choice = true;
    private float _speed = 0.06f;

    /// <summary>
    /// Runs toward random x targets inside _moveRange for 3 to 8 units, then rolls a new action.
    /// </summary>
    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_choice)
        {
            ai.ToSetAnimator("Run");
            _timer = Random.Range(3f, 8f);
            _tarPos = new Vector3(Random.Range(_moveRange[0], _moveRange[1]), transfrom.position.y, transfrom.position.z);
            _choice = false;
        }

        if (!ai._canWalk)
        {
            return;
        }

        transfrom.position = Vector3.MoveTowards(transfrom.position, _tarPos, _speed);

        if (Vector3.Distance(transfrom.position, _tarPos) <= 0.2f)
        {
            _tarPos = new Vector3(Random.Range(_moveRange[0], _moveRange[1]), transfrom.position.y, transfrom.position.z);
        }

        if (transfrom.position.x <= _tarPos.x)
        {
            transfrom.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            transfrom.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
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
