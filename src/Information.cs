/*
 * Destroys this object when ToDestoryInformation is called.
 */
using UnityEngine;

public class Information : MonoBehaviour {

    public void ToDestoryInformation()
    {
        Destroy(gameObject);
    }
}
