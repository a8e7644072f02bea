using UnityEngine;

public class CameraMove : MonoBehaviour {

	public float _speed;
	public float _mulriple = 100f;
	public float _maxSpeed = 0.5f;
	public float _minSpeed = -0.5f;
	public float _a = 0.01f;

	public float _cameraMinX = -9.5f;
	public float _cameraMaxX = 6f;
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		ToCameraMove ();
	}

	/// <summary>
	/// Speed is finger velocity in pixels per second divided by _mulriple, e.g. 40 px in 0.02 s /
	/// 100 = 20, clamped to 0.5.
	/// </summary>
	public void ToCameraMove () {
		if (Input.touchCount > 0) {
			// A new touch starts at rest: its first frame may have no elapsed time to divide by.
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				_speed = 0;
			} else {
				_speed = Input.GetTouch (0).deltaPosition.x / Input.GetTouch (0).deltaTime / _mulriple;
			}
		}
		_speed = Mathf.Clamp (_speed, _minSpeed, _maxSpeed);
		// After release the speed decays by _a per frame, so from 0.5 the camera glides 50 frames.
		_speed = Mathf.MoveTowards (_speed, 0, _a);
		transform.position += new Vector3 (-_speed, 0, 0);
		// Camera x always stays within _cameraMinX to _cameraMaxX.
		transform.position = new Vector3 (Mathf.Clamp (transform.position.x, _cameraMinX, _cameraMaxX), transform.position.y, transform.position.z);
	}
}
