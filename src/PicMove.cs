/*
 * Moves its object along x by _moveSpeed each frame, not scaled by frame time. Once x reaches -4
 * or 4, it turns the object 180 degrees about y and negates the speed.
 */
using UnityEngine;

public class PicMove : MonoBehaviour
{
    public float _moveSpeed = 0.02f;
    public float[] _moveRange = new float[] { -4, 4 };

    void Start()
    {

    }

    void Update()
    {
        ToPicMove();
    }

    public void ToPicMove()
    {

        // Starting at x 0 with 0.02 per frame, the object reaches 4 after about 200 frames and
        // then turns back.
        transform.position += new Vector3(_moveSpeed, 0, 0);
        if (transform.position.x <= _moveRange[0]
            || transform.position.x >= _moveRange[1])
        {
            ToTurn();
        }
    }
    public void ToTurn()
    {
        transform.Rotate(new Vector3(0, 180, 0));
        _moveSpeed = -_moveSpeed;
    }
}
