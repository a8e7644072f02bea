/*
 * Plays the EventClose animator state, and separately deactivates this object when
 * ToSetActiveFalse is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class CloseEventButton : MonoBehaviour
{
    public void ToCloseEventPanel()
    {
        GetComponent<Animator>().Play("EventClose");
    }

    public void ToSetActiveFalse()
    {
        gameObject.SetActive(false);
    }
}
