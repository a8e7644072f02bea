/*
 * Spawns five rubbish pieces under this object during the 11–13 or 17–20 hour windows, at most
 * once per window visit, by checking the saved last time.
 */
using UnityEngine;

public class Rubbishs : MonoBehaviour {
    public static Rubbishs _init;
    private void Awake()
    {
        // Only the first instance is stored, and later ones are kept rather than destroyed.
        if (_init == null) {
            _init = this;
        }
    }
    public void ToSetRubbish()
    {
        if((GameController._init._nowTime.hour>=11&&GameController._init._nowTime.hour<=13)||
            (GameController._init._nowTime.hour >= 17 && GameController._init._nowTime.hour <= 20)) {
            // Only the day field is compared. Example: now 12, last 9 on the same day spawns; last
            // 12 or 18 on the same day does not, since the last time already fell in a window.
            if (GameController._init._nowTime.day != GameController._init._save._lastTime.day)
            {
                AddRubbish();
            }
            else if ((GameController._init._save._lastTime.hour<11||
                GameController._init._save._lastTime.hour>13)&&
                (GameController._init._save._lastTime.hour<17||
                GameController._init._save._lastTime.hour>20))
            {
                AddRubbish();
            }
        }
    }
    void AddRubbish()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject rubbish = Instantiate(Resources.Load<GameObject>(AllStatic._RubbishPath));
            rubbish.transform.parent = transform;
            // Local x falls in [-3.5, 7) and y in [-1, 1).
            rubbish.transform.localPosition = new Vector3(Random.Range(-3.5f, 7f), Random.Range(-1f, 1f), 0);
        }
    }
}
