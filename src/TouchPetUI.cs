/*
 * Popup over a tapped pet with a card button and a fondle button; Init stores the pet, its PetMood
 * child and its AnimalAI, and must run before a fondle click uses them. The popup destroys itself
 * after three seconds, when a new touch begins outside the UI, or after either click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TouchPetUI : MonoBehaviour {

    Button _petCard;
    Button _fondle;
    public Pet _pet;
    PetMood mood;
    AnimalAI ai;
    public Button PetCard {
        get {
            if (_petCard == null) {
                _petCard = transform.Find("PetCard").GetComponent<Button>();
            }
            return _petCard;
        }
    }
    public Button Fondle {
        get {
            if (_fondle == null) {
                _fondle = transform.Find("Fondle").GetComponent<Button>();
            }
            return _fondle;
        }
    }
    void Start() {
        StartCoroutine(DesThisYield());
    }

    public void Init(Pet pet) {
        _pet = pet;
        mood = pet.transform.GetComponentInChildren<PetMood>();
        ai = pet.transform.GetComponent<AnimalAI>();
        if (_pet._species == AllEnum.EPet.Cat) {
            transform.Find("Fondle").GetComponent<Image>().sprite= Resources.Load<Sprite>("UI/fondle_cat");
        }
        else {
            transform.Find("Fondle").GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/fondle_dog");
        }
        gameObject.SetActive(true);
    }

    void Update() {
        if (Input.touchCount > 0) {
            // Reacts when a touch begins, not when it ends as the food and walk popups do.
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                Debug.Log(Input.GetTouch(0).phase + "手指抬起");
                if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
                    DesThis();
                }
            }
        }
    }
    /// <summary>
    /// Without a card only a hint shows; with one, the card panel for the pet's species opens.
    /// </summary>
    public void ClickPetCard() {
        AudioController._init.ToPlayClip("ui");
        if (!_pet._isCard) {
            OpenEvent._init.ToOpenHint("宠物还没有证件，尽快办理吧！");
            DesThis();
            return;
        }
        OpenEvent._init.ToOpenPetCard(_pet._species);
        DesThis();
    }
    public void ClickFondle() {

        AudioController._init.ToPlayClip("ui");
        // Fondling a sleeping pet: the chance of a happy mood rises with affinity and is lower for
        // lazy pets.
        if (ai._nowAnimationName == "Sleep" || ai._nowAnimationName == "SleepNoBed") {
            int i;
            if (_pet._petCharacter == AllEnum.EPetCharacter.Lazy) {
                i = 50;
            }
            else {
                i = 70;
            }
            // Integer division: affinity 40 on a non-lazy pet gives 70 + 8 = 78, and j from 0 to
            // 100 falls below that in 78 of 101 draws.
            i += _pet._affinity / 5;
            int j = UnityEngine.Random.Range(0, 101);
            if (j >= i) {
                mood.ToSetMood(AllEnum.EPetMood.ShengQi);//如果没有起床，就是反抗
            }
            else {
                mood.ToSetMood(AllEnum.EPetMood.Happy);
            }
            DesThis();
            return;
        }
        // The value from ToAddAffinity(0) picks the band: under 60, a roll of 1 to 99 that is
        // below 70 (69 of 99) angers the pet and triggers ToRevolt.
        if (_pet.ToAddAffinity(0) < 60) {
            int i = UnityEngine.Random.Range(1, 100);
            if (i < 70) {
                mood.ToSetMood(AllEnum.EPetMood.ShengQi);
                OpenEvent._init.ToRevolt(_pet);
            }
            else {
                mood.ToSetMood(AllEnum.EPetMood.Happy);
            }
        }
        else if (_pet.ToAddAffinity(0) >= 90) {
            mood.ToSetMood(AllEnum.EPetMood.Happy);
        }
        else {
            // From 60 to 89, only rolls 1 to 10 anger the pet, 10 of 99 chances.
            int i = UnityEngine.Random.Range(1, 100);
            if (i <= 10) {
                mood.ToSetMood(AllEnum.EPetMood.ShengQi);
            }
            else {
                mood.ToSetMood(AllEnum.EPetMood.Happy);
            }
        }

        DesThis();
    }
    void DesThis() {
        StopCoroutine(DesThisYield());
        Destroy(gameObject);
    }
    IEnumerator DesThisYield() {
        yield return new WaitForSeconds(3);
        DesThis();
    }
}
