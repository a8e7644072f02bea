using UnityEngine;

public class Hint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Any tap or click anywhere closes the hint, the same frame it is seen.
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            gameObject.SetActive(false);
        }
	}
}
