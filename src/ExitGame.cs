/*
 * Both tapping and holding mark the game as ready to save, then open the exit panel.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour, ITouch
{
    public void ITouchClick()
    {
        GameController._init.ToCanWriteSave();
        OpenEvent._init.ToOpenExitGame();
    }

    public void ITouchStay()
    {
        GameController._init.ToCanWriteSave();
        OpenEvent._init.ToOpenExitGame();
    }
}
