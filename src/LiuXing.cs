/*
 * Fires the Animator trigger LiuXing once, after a random delay that ToSetNum starts; OnDisable
 * cancels a pending trigger.
 */
using UnityEngine;

public class LiuXing : MonoBehaviour
{
    private float timer = 1f;
    private float _nowTime = 0f;
    private Animator ani;

    private bool canRun = false;

    // Update is called once per frame
    void Update()
    {
        if (canRun)
        {
            // The count grows by a fixed 0.02 per frame, not by elapsed time, so a delay of 2 to 7
            // lasts 100 to 350 frames.
            _nowTime += 0.02f;

            if (_nowTime >= timer)
            {
                _nowTime = 0f;
                ani.SetTrigger("LiuXing");
                canRun = false;
            }
        }
    }

    private void OnDisable()
    {
        _nowTime = 0;
        timer = 1f;
        canRun = false;
    }

    public void ToSetNum()
    {
        if (ani == null)
        {
            ani = GetComponent<Animator>();
        }
        timer = Random.Range(2f, 7f);
        _nowTime = 0f;
        canRun = true;
    }
}
