/*
 * Tapping the door plays the door_open clip and spawns the go-out prefab under UICanvas at the
 * door's screen position; holding does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Door : MonoBehaviour, ITouch
{
    public void ITouchClick()
    {
        ToOpenGoOutUI();
    }

    public void ITouchStay()
    {
    }

    void ToOpenGoOutUI()
    {
        AudioController._init.ToPlayClip("door_open");

        RectTransform goOutUI = Instantiate(Resources.Load<RectTransform>(AllStatic._goOutUIPath));
        goOutUI.parent = UnityEngine.GameObject.Find("UICanvas").transform;
        goOutUI.position = UnityEngine.Camera.main.WorldToScreenPoint(this.transform.position);
    }
}
