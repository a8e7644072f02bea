/*
 * Bath panel for the cat and dog, using a select-then-confirm pattern on two buttons. On enable,
 * the button of any pet that is not owned is disabled and greyed. A first tap marks a button red,
 * and tapping the other button moves the mark. Tapping the marked button again tries the bath: it
 * is refused if too soon, otherwise it charges 100 gold, cleans the pet and opens an event panel.
 * Every outcome of that second tap clears the selection and restores the button to blue.
 */
using UnityEngine;
using UnityEngine.UI;
using static AllEnum;

public class ComputerClean : MonoBehaviour {

	Button cat;
	Button dog;
	Button _targetButton;


	private void OnEnable () {
		CloseButton ();
	}

	Button GetCat () {
		if (cat== null) {
			cat = transform.Find ("CleanBG/CatClean").GetComponent<Button> ();
		}
		return cat;
	}
	Button GetDog () {
		if (dog== null) {
			dog = transform.Find ("CleanBG/DogClean").GetComponent<Button> ();
		}
		return dog;
	}


	/// <summary>
	/// Disabling greys the images; re-enabling a disabled button restores them to white.
	/// </summary>
	void CloseCat (bool a) {
		// Colours are reset only when the button was disabled, so an enabled button keeps its
		// current selection colour.
		if (a && !GetCat ().enabled) {
			GetCat ().GetComponent<Image> ().color = new Color (1, 1, 1);
			GetCat ().transform.GetChild (0).GetComponent<Image> ().color = new Color (1, 1, 1);
		}
		GetCat ().enabled = a;
		if (!a) {
			GetCat ().GetComponent<Image> ().color = new Color (0.8f, 0.8f, 0.8f);
			GetCat ().transform.GetChild (0).GetComponent<Image> ().color = new Color (0.8f, 0.8f, 0.8f);
		}
	}
	void CloseDog (bool a) {
		if (a && !GetDog ().enabled) {
			GetDog ().GetComponent<Image> ().color = new Color (1, 1, 1);
			GetDog ().transform.GetChild (0).GetComponent<Image> ().color = new Color (1, 1, 1);
		}
		GetDog ().enabled = a;
		if (!a) {
			GetDog ().GetComponent<Image> ().color = new Color (0.8f, 0.8f, 0.8f);
			GetDog ().transform.GetChild (0).GetComponent<Image> ().color = new Color (0.8f, 0.8f, 0.8f);
		}
	}

	/// <summary>
	/// Runs on each enable, but _targetButton is kept across enables.
	/// </summary>
	void CloseButton () {
		if (GameController._init.ToGetHavePet (AllEnum.EPet.Cat)) {
			CloseCat (true);
		}else {
			CloseCat (false);
		}
		 
		if (GameController._init.ToGetHavePet (AllEnum.EPet.Dog)) {
			CloseDog (true);
		}else {
			CloseDog (false);
		}
	}

	public void ToClickCat () {
		// The first tap only selects; nothing is charged until the same button is tapped again.
		if (_targetButton == null) {
			_targetButton = GetCat ();
		}else {
			if (_targetButton == GetCat ()) {
				// A bath is refused while fewer than 313 time units have passed since
				// _lastCleanTime, as returned by ToGetTimeDistance; the selection resets
				// without charging.
				if (GameController._init.ToGetTimeDistance (GameController._init.ToGetPet (EPet.Cat)._lastCleanTime, GameController._init.ToNoNetGetTime(false)) <= 312) {
					OpenEvent._init.ToOpenHint ("宠物洗澡太频繁也有损害！");
					_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
					_targetButton = null;
					return;
				}
				// The bath happens only when ToAddGold accepts the 100-gold charge; event panel 7
				// belongs to the cat here, and 8 to the dog in ToClickDog.
				if (Gold._init.ToAddGold (-100, false)) {
					GameController._init.ToGetPet (EPet.Cat).ToClean ();
					OpenEvent._init.ToOpenEventPanel (7);
					_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
					_targetButton = null;
					return;
				}else {
					_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
					_targetButton = null;
					return;
				}
			}else {
				// Tapping the cat while the dog is marked moves the mark: the dog returns to blue,
				// and the red colour is applied below.
				_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
				_targetButton = GetCat ();
			}
		}
		_targetButton.GetComponent<Image> ().color = new Color (1, 69/255f, 96/255f, 1);
	}
	/// <summary>
	/// Mirrors ToClickCat for the dog, with the same 312 limit and 100-gold cost.
	/// </summary>
	public void ToClickDog () {
		if (_targetButton == null) {
			_targetButton = GetDog ();
		}else {
			if (_targetButton == GetDog ()) {
				if (GameController._init.ToGetTimeDistance (GameController._init.ToGetPet (EPet.Dog)._lastCleanTime, GameController._init.ToNoNetGetTime(false)) <= 312) {
					OpenEvent._init.ToOpenHint ("宠物洗澡太频繁也有损害！");
					_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
					_targetButton = null;
					return;
				}
				if (Gold._init.ToAddGold (-100, false)) {
					GameController._init.ToGetPet (EPet.Dog).ToClean ();
					OpenEvent._init.ToOpenEventPanel (8);
					_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
					_targetButton = null;
					return;
				}else {
					_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
					_targetButton = null;
					return;
				}
			}else {
				_targetButton.GetComponent<Image> ().color = new Color (69/255f, 209/255f, 1, 1);
				_targetButton = GetDog ();
			}
		}
		_targetButton.GetComponent<Image> ().color = new Color (1, 69/255f, 96/255f, 1);
	}


}
