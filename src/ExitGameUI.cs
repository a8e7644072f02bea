/*
 * Yes quits the application; No only hides this dialog.
 */
using UnityEngine;

public class ExitGameUI : MonoBehaviour {


    public void ToClickYes() {
        Application.Quit();
    }

    public void ToClickNo() {
        gameObject.SetActive(false);
    }
}
