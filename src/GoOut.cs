/*
 * Popup with cat, dog and together walk buttons: on Start the buttons are enabled to match the
 * pets GameController holds, and the popup closes after three seconds, on a touch released outside
 * the UI, or after any click. Each walk click checks in turn that the pet has its card, that
 * instrument 9 or 10 is owned, and that ToGetTimeDistance from the pet's _lastPlayTime to
 * ToNoNetGetTime(false) is 8 or more. A passing check calls ToGoOut on the pet and raises
 * OpenEvent.ToGoOut with 1 for the cat, 2 for the dog or 3 for both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 防止短时间多次点击遛宠
/// </summary>
public class GoOut : MonoBehaviour {
    Button _cat;
    Button _dog;
    Button _all;

    /// <summary>
    /// If ToSetColor destroyed the popup, Destroy is deferred to the end of the frame, so the
    /// coroutine below still starts and ends with the object.
    /// </summary>
    void Start() {
        ToSetColor();
        StartCoroutine(DesThisYield());
    }

    // Update is called once per frame
    void Update() {
        // Only the first touch is checked; a release that is not over a UI element closes the
        // popup.
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
                    DesThis();
                }
            }
        }
    }
    /// <summary>
    /// Buttons are found lazily by child name and cached.
    /// </summary>
    public Button Cat {
        get {
            if (_cat == null) {
                _cat = transform.Find("CatGoOut").GetComponent<Button>();
            }
            return _cat;
        }
    }

    public Button Dog {
        get {
            if (_dog == null) {
                _dog = transform.Find("DogGoOut").GetComponent<Button>();
            }
            return _dog;
        }
    }

    public Button All {
        get {
            if (_all == null) {
                _all = transform.Find("AllGoOut").GetComponent<Button>();
            }
            return _all;
        }
    }

    void ToSetColor() {
        // Two or more pets enable all three buttons without checking their species.
        if (GameController._init._petList.Count >= 2) {
            ToSetCatColor(true);
            ToSetDogColor(true);
            ToSetAllColor(true);
        }
        else if (GameController._init._petList.Count == 1) {
            // With one pet, only the button of that pet's species is enabled and the together
            // button stays off.
            if (GameController._init._petList[0]._species == AllEnum.EPet.Cat) {
                ToSetCatColor(true);
                ToSetDogColor(false);
                ToSetAllColor(false);
            }
            else {
                ToSetCatColor(false);
                ToSetDogColor(true);
                ToSetAllColor(false);
            }
        }
        else if (GameController._init._petList.Count == 0) {
            // No pets: every button is greyed, a hint asks the player to adopt one, and the popup
            // is destroyed at once.
            ToSetCatColor(false);
            ToSetDogColor(false);
            ToSetAllColor(false);
            OpenEvent._init.ToOpenHint("当前没有宠物，快领养一只吧");
            Destroy(gameObject);
        }
    }
    public void ToClickCat() {
        AudioController._init.ToPlayClip("door_close");
        if (!GameController._init.ToGetPet(AllEnum.EPet.Cat)._isCard) {
            OpenEvent._init.ToOpenHint("阿喵还没有证件，还是不要出门了");
            DesThis();
            return;
        }
        // The leash hint shows unless instrument 9 or 10 is owned; either one is enough.
        if (!GameController._init.ToGetHaveInstrument(9)
            && !GameController._init.ToGetHaveInstrument(10)) {
            OpenEvent._init.ToOpenHint("买条牵引绳再出门吧");
            DesThis();
            return;
        }

        Pet pet = GameController._init.ToGetPet(AllEnum.EPet.Cat);
        // Example: a distance of 7.5 from _lastPlayTime shows the try-later hint, while 8 or more
        // sends the cat out.
        float time = GameController._init.ToGetTimeDistance(pet._lastPlayTime, GameController._init.ToNoNetGetTime(false));
        if (time >= 8f) {
            pet.ToGoOut();
            OpenEvent._init.ToGoOut(1);
            DesThis();
        }
        else {
            OpenEvent._init.ToOpenHint("过段时间再出去吧");
            DesThis();
        }
    }
    public void ToClickDog() {
        AudioController._init.ToPlayClip("door_close");
        if (!GameController._init.ToGetPet(AllEnum.EPet.Dog)._isCard) {
            OpenEvent._init.ToOpenHint("阿汪还没有证件，请尽快办理！");
            DesThis();
            return;
        }
        if (!GameController._init.ToGetHaveInstrument(9)
            && !GameController._init.ToGetHaveInstrument(10)) {
            OpenEvent._init.ToOpenHint("买条牵引绳再出门吧");
            DesThis();
            return;
        }
        Pet pet = GameController._init.ToGetPet(AllEnum.EPet.Dog);
        float time = GameController._init.ToGetTimeDistance(pet._lastPlayTime, GameController._init.ToNoNetGetTime(false));
        if (time >= 8f) {
            // Unlike ToClickCat, the popup is closed once after either branch instead of inside
            // each one.
            pet.ToGoOut();
            OpenEvent._init.ToGoOut(2);
        }
        else {
            OpenEvent._init.ToOpenHint("过段时间再出去吧");
        }
        DesThis();
    }
    public void ToClickAll() {
        AudioController._init.ToPlayClip("door_close");
        // Both pets need a card; the cat is checked first, so a missing cat card stops the click
        // before the dog's card is looked at.
        if (!GameController._init.ToGetPet(AllEnum.EPet.Cat)._isCard) {
            OpenEvent._init.ToOpenHint("阿喵还没有证件，请尽快办理！");
            DesThis();
            return;
        }
        if (!GameController._init.ToGetPet(AllEnum.EPet.Dog)._isCard) {
            OpenEvent._init.ToOpenHint("阿汪还没有证件，请尽快办理！");
            DesThis();
            return;
        }
        if (!GameController._init.ToGetHaveInstrument(9)
            && !GameController._init.ToGetHaveInstrument(10)) {
            OpenEvent._init.ToOpenHint("没有牵引绳不能带宠物出去！");
            DesThis();
            return;
        }
        Pet pCat = GameController._init.ToGetPet(AllEnum.EPet.Cat);
        Pet pDog = GameController._init.ToGetPet(AllEnum.EPet.Dog);
        // If the cat went out too recently but the dog is ready, only the dog goes out, yet the
        // event is still number 3; the same holds for the cat when only it is ready.
        if (GameController._init.ToGetTimeDistance(pCat._lastPlayTime, GameController._init.ToNoNetGetTime(false)) < 8f
            && GameController._init.ToGetTimeDistance(pDog._lastPlayTime, GameController._init.ToNoNetGetTime(false)) >= 8f) {
            pDog.ToGoOut();
            OpenEvent._init.ToGoOut(3);
            DesThis();
        }
        else if (GameController._init.ToGetTimeDistance(pCat._lastPlayTime, GameController._init.ToNoNetGetTime(false)) < 8f
            && GameController._init.ToGetTimeDistance(pDog._lastPlayTime, GameController._init.ToNoNetGetTime(false)) < 8f) {
            // Both distances under 8: no pet goes out and only the hint shows.
            OpenEvent._init.ToOpenHint("阿喵和阿汪都不想出去，过段时间再试吧");
            DesThis();
            return;
        }
        else {
            // Reached when the cat's distance is 8 or more; the dog joins only if its own distance
            // is too.
            if (GameController._init.ToGetTimeDistance(pDog._lastPlayTime, GameController._init.ToNoNetGetTime(false)) >= 8f) {
                pDog.ToGoOut();
            }
            pCat.ToGoOut();
            OpenEvent._init.ToGoOut(3);
            DesThis();
        }
    }

    /// <summary>
    /// A disabled button is tinted 0.6 grey and its Button component switched off so clicks are
    /// ignored; the dog and together buttons follow the same pattern.
    /// </summary>
    void ToSetCatColor(bool a) {
        if (!a) {
            Cat.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
            Cat.enabled = false;
        }
        else {
            Cat.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            Cat.enabled = true;
        }
    }
    void ToSetDogColor(bool a) {
        if (!a) {
            Dog.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
            Dog.enabled = false;
        }
        else {
            Dog.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            Dog.enabled = true;
        }
    }
    void ToSetAllColor(bool a) {
        if (!a) {
            All.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
            All.enabled = false;
        }
        else {
            All.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            All.enabled = true;
        }
    }
    void DesThis() {
        StopCoroutine(DesThisYield());
        Destroy(gameObject);
    }
    /// <summary>
    /// Three seconds of scaled time, then the popup removes itself.
    /// </summary>
    IEnumerator DesThisYield() {
        yield return new WaitForSeconds(3);
        DesThis();
    }
}
