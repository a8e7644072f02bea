/*
 * On each enable, puts the cat card and the dog card into one of three states: no pet owned, pet
 * owned without a card, or a full card through Init.
 */
using UnityEngine;
using static AllEnum;

public class ComputerCardPanel : MonoBehaviour {
	PetCard cat;
	PetCard dog;
	private void OnEnable () {
		if (GameController._init.ToGetHavePet (AllEnum.EPet.Cat)) {
			// _isCard is only read for an owned pet, because ToGetPet runs only after the
			// ToGetHavePet check.
			if (!GameController._init.ToGetPet (AllEnum.EPet.Cat)._isCard) {
				getCat ().ToNoCard (AllEnum.EPet.Cat, true);
			}else {
				getCat ().Init (AllEnum.EPet.Cat);
			}
		}else {
			getCat ().ToNoPet (AllEnum.EPet.Cat, true);
		}


		if (GameController._init.ToGetHavePet (AllEnum.EPet.Dog)) {
			if (!GameController._init.ToGetPet (AllEnum.EPet.Dog)._isCard) {
				getDog ().ToNoCard (AllEnum.EPet.Dog, true);
			}else {
				getDog ().Init (AllEnum.EPet.Dog);
			}
		}else {
			getDog ().ToNoPet (AllEnum.EPet.Dog, true);
		}
	}

	PetCard getCat () {
		if (cat == null) {
			cat = transform.Find ("CardBG/Cat").GetComponent<PetCard> ();
		}
		return cat;
	}
	PetCard getDog () {
		if (dog == null) {
			dog = transform.Find ("CardBG/Dog").GetComponent<PetCard> ();
		}
		return dog;
	}
}
