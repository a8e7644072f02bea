using UnityEngine;

/// <summary>
/// Logs the Awake, OnEnable and Start callbacks so their firing order can be seen in the console.
/// </summary>
public class DemoAni : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        Debug.Log("Awake");
    }
	void Start () {
        Debug.Log("Start");
	}

    private void OnEnable()
    {
        Debug.Log("OnEnable");
    }
    // Update is called once per frame
    void Update () {
		
	}
}
