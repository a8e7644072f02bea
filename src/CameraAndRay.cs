/*
 * Turns single-finger touches on the 3D scene into clicks or long presses on objects that
 * implement ITouch. A press that starts off the UI records the object under the finger. When the
 * finger is released, or held long enough, a second raycast must hit the same transform before
 * ToRuning calls the handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class CameraAndRay :MonoBehaviour {

	Ray _ray;
	RaycastHit _hit;

	Transform _hitTransform;
	float _timer;
	bool _touch;
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		ToRayWithTouch ();
	}

	public void ToRayWithTouch () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
					Debug.Log (Input.GetTouch(0).phase + "手指按下");
					_ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
					Physics.Raycast(_ray, out _hit);
					_timer = 0;
					_hitTransform = _hit.transform;
					_touch = true;
				}
			}
		}
		if (_touch) {
			// The timer grows by a fixed 0.02 per Update rather than by elapsed time, so a long
			// press needs about 35 frames to reach 0.7.
			_timer += 0.02f;
		}
		// A touch that is gone without an Ended phase (cancelled) ends the press.
		if (_touch && Input.touchCount == 0) {
			_timer = 0;
			_touch = false;
		}
		if (_timer >= 0.7f) {
			_ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
			Physics.Raycast(_ray, out _hit);
			ToRuning (_hitTransform ,_hit.transform,true);
			_timer = 0;
			_hitTransform = null;
			_touch = false;
		}else if (_timer > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				_ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				Physics.Raycast(_ray, out _hit);
				ToRuning (_hitTransform ,_hit.transform,false);
				_hitTransform = null;
				_timer = 0;
				_touch = false;
			}
		}

	}

	public void ToRuning (Transform a , Transform b, bool isStay) {
		// A missing ITouch makes GetComponent return null, so the call throws, and the catches log
		// that.
		if (a != null && a == b) {
			if (isStay) {
				try {
					a.GetComponent<ITouch>().ITouchStay ();
				}catch {
					Debug.Log ("物体不存在触摸操作：" + a.gameObject.name);
				}
			}else {
				try {
					
					a.GetComponent<ITouch>().ITouchClick ();
				}catch {
					Debug.Log ("物体不存在点击操作：" + a.gameObject.name);
				}
			}
		}
	}
}
