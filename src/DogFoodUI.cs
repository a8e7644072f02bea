/*
 * Shows the dog's three food bowls as a short-lived popup: on Start each bowl is enabled or greyed
 * by whether GameController owns instrument 4, 5 or 6, and an enabled bowl shows its remaining
 * food as a percentage. A bowl click checks hunger and food left, then tells DogFoodBox which bowl
 * is filled and makes the dog eat. Every click path, a touch released outside the UI, or the
 * five-second timer destroys the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 防止短时间多次点击狗粮碗
/// </summary>
public class DogFoodUI : MonoBehaviour {
    Button _dogFood1;
    Button _dogFood2;
    Button _dogFood3;
    Pet _thisPet;
    /// <summary>
    /// Looked up once from GameController as the dog, then cached for every later click.
    /// </summary>
    public Pet ThisPet {
        get {
            if (_thisPet == null) {
                _thisPet = GameController._init.ToGetPet(AllEnum.EPet.Dog);
            }
            return _thisPet;
        }
    }
    /// <summary>
    /// Bowl buttons are found lazily by child name and cached in the fields above.
    /// </summary>
    public Button DogFood1 {
        get {
            if (_dogFood1 == null) {
                _dogFood1 = transform.Find("Food1").GetComponent<Button>();
            }
            return _dogFood1;
        }
    }
    public Button DogFood2 {
        get {
            if (_dogFood2 == null) {
                _dogFood2 = transform.Find("Food2").GetComponent<Button>();
            }
            return _dogFood2;
        }
    }
    public Button DogFood3 {
        get {
            if (_dogFood3 == null) {
                _dogFood3 = transform.Find("Food3").GetComponent<Button>();
            }
            return _dogFood3;
        }
    }
    /// <summary>
    /// Bowls are drawn before the five-second self-destroy timer starts.
    /// </summary>
    void Start() {
        ToInit();
        StartCoroutine(DesThisYield());
    }

    // Update is called once per frame
    void Update() {
        // Only the first touch counts; a release that is not over a UI element for that finger
        // closes the popup, while a release on a bowl leaves the work to that bowl's button click.
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
                    DesThis();
                }
            }
        }
    }

    //设置狗粮碗状态显示
    void ToSet1Color(bool b) {
        // Greyed bowl: the Button component is switched off so taps do nothing, and the percentage
        // label is cleared.
        if (!b) {
            DogFood1.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1);
            DogFood1.enabled = false;
            DogFood1.transform.Find("NumBG/Num").GetComponent<Text>().text = string.Empty;
        }
        else {
            DogFood1.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            DogFood1.enabled = true;
            InstrumentDic d = GameController._init.ToGetInstrument(4);
            // _residueFood over _newResidueFood times 100, rounded: 30 and 120 give 25, shown as
            // "25%".
            DogFood1.transform.Find("NumBG/Num").GetComponent<Text>().text = Mathf.Round((float)d._residueFood / d._newResidueFood * 100) + "%";
        }
    }
    void ToSet2Color(bool b) {
        if (!b) {
            DogFood2.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1);
            DogFood2.enabled = false;
            DogFood2.transform.Find("NumBG/Num").GetComponent<Text>().text = string.Empty;
        }
        else {
            DogFood2.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            // Only bowl 2 also resets its NumBG background to white when enabled.
            DogFood2.transform.Find("NumBG").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            DogFood2.enabled = true;
            InstrumentDic d = GameController._init.ToGetInstrument(5);
            DogFood2.transform.Find("NumBG/Num").GetComponent<Text>().text = Mathf.Round((float)d._residueFood / d._newResidueFood * 100) + "%";
        }
    }
    void ToSet3Color(bool b) {
        if (!b) {
            DogFood3.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1);
            DogFood3.enabled = false;
            DogFood3.transform.Find("NumBG/Num").GetComponent<Text>().text = string.Empty;
        }
        else {
            DogFood3.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            DogFood3.enabled = true;
            InstrumentDic d = GameController._init.ToGetInstrument(6);
            DogFood3.transform.Find("NumBG/Num").GetComponent<Text>().text = Mathf.Round((float)d._residueFood / d._newResidueFood * 100) + "%";

        }
    }

    //如果第一次进来，显示
    void ToInit() {
        // Instruments 4, 5 and 6 map to bowls 1, 2 and 3, each drawn from whether that instrument
        // is owned.
        for (int i = 4; i < 7; i++) {
            if (i == 4) {
                ToSet1Color(GameController._init.ToGetHaveInstrument(i));
            }
            else if (i == 5) {
                ToSet2Color(GameController._init.ToGetHaveInstrument(i));
            }
            else if (i == 6) {
                ToSet3Color(GameController._init.ToGetHaveInstrument(i));
            }
        }

    }
    /*给狗喂狗粮*/
    public void ToClick1() {//狗粮选取1
        AudioController._init.ToPlayClip("ui");
        // A value of 90 or more from ToSetHungerNum(0, -100) shows the not-hungry hint and closes
        // the popup; 89, for example, passes on to the food check.
        if (ThisPet.ToSetHungerNum(0, -100) >= 90) {
            OpenEvent._init.ToOpenHint("阿汪还不饿");
            DesThis();
            return;
        }
        InstrumentDic d = GameController._init.ToGetInstrument(4);
        // Zero or less food left in instrument 4 shows the buy-more hint instead of feeding.
        if (d._residueFood <= 0) {
            OpenEvent._init.ToOpenHint("食物不够了，去买点吧");
            DesThis();
            return;
        }
        // DogFoodBox is told bowl 1 is filled before the dog eats from instrument 4's data.
        DogFoodBox._init.ToSetFood(true, 1);
        ThisPet.ToEat(d);
        DesThis();
    }
    /// <summary>
    /// Same checks and order as ToClick1, for bowl 2 and instrument 5.
    /// </summary>
    public void ToClick2() {//狗粮选取2
        AudioController._init.ToPlayClip("ui");
        if (ThisPet.ToSetHungerNum(0, -100) >= 90) {
            OpenEvent._init.ToOpenHint("阿汪还不饿");
            DesThis();
            return;
        }
        InstrumentDic d = GameController._init.ToGetInstrument(5);
        if (d._residueFood <= 0) {
            OpenEvent._init.ToOpenHint("食物不够了，去买点吧");
            DesThis();
            return;
        }
        DogFoodBox._init.ToSetFood(true, 2);
        ThisPet.ToEat(d);
        DesThis();
    }
    /// <summary>
    /// Same checks and order as ToClick1, for bowl 3 and instrument 6.
    /// </summary>
    public void ToClick3() {//狗粮选取3
        AudioController._init.ToPlayClip("ui");
        if (ThisPet.ToSetHungerNum(0, -100) >= 90) {
            OpenEvent._init.ToOpenHint("阿汪还不饿");
            DesThis();
            return;
        }
        InstrumentDic d = GameController._init.ToGetInstrument(6);
        if (d._residueFood <= 0) {
            OpenEvent._init.ToOpenHint("食物不够了，去买点吧");
            DesThis();
            return;
        }
        DogFoodBox._init.ToSetFood(true, 3);
        ThisPet.ToEat(d);
        DesThis();
    }

    void DesThis() {
        StopCoroutine(DesThisYield());
        Destroy(gameObject);
    }
    /// <summary>
    /// Five seconds of scaled game time, then the popup removes itself.
    /// </summary>
    IEnumerator DesThisYield() {
        yield return new WaitForSeconds(5);
        DesThis();
    }
}
