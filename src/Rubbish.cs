/*
 * Clicking a rubbish piece pays 4 gold when ToGetShouldRecess is true for the current time,
 * otherwise 2, shows a matching message, then destroys the piece.
 */
using UnityEngine;

public class Rubbish : MonoBehaviour,ITouch {
    public void ITouchClick()
    {
        if (GameController._init.ToGetShouldRecess (GameController._init._nowTime)) {
            Gold._init.ToAddGold (4,false);
            OpenEvent._init.ToOpenInformation ("节假日奖励翻倍：4");
        } else {
            Gold._init.ToAddGold (2,false);
            OpenEvent._init.ToOpenInformation ("做家务父母奖励：2");
        }
        Destroy (this.gameObject);
    }

    public void ITouchStay()
    {
    }
}
