/*
 * A timed food-picker popup for the cat. On Start it greys or enables each of three food buttons,
 * depending on whether the player owns the matching instrument (ids 1 to 3), and labels each owned
 * button with its remaining food as a percentage. It then starts a five-second countdown that
 * destroys the popup. A touch that ends outside any UI element also closes it. Each click handler
 * refuses when the cat's hunger is 90 or more or its instrument has no food left; otherwise it
 * tells CatFoodBox, feeds the pet and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class CatFoodUI : MonoBehaviour {

    private Button _catFood1 = null;
    private Button _catFood2 = null;
    private Button _catFood3 = null;

    /// <summary>
    /// Looked up from GameController on first access and cached for the popup's lifetime.
    /// </summary>
    private Pet _thisPet;
    public Pet ThisPet
    {
        get
        {
            if (_thisPet == null)
            {
                _thisPet = GameController._init.ToGetPet(AllEnum.EPet.Cat);
            }
            return _thisPet;
        }
    }

    /// <summary>
    /// Each food button is found by its child name under this object on first access and cached.
    /// </summary>
    public Button CatFood1
    {
        get
        {
            if(_catFood1 == null)
            {
                _catFood1 = transform.Find("Food1").GetComponent<Button>();
            }
            return _catFood1;
        }
    }

    public Button CatFood2
    {
        get
        {
            if (_catFood2 == null)
            {
                _catFood2 = transform.Find("Food2").GetComponent<Button>();
            }
            return _catFood2;
        }
    }

    public Button CatFood3
    {
        get
        {
            if (_catFood3 == null)
            {
                _catFood3 = transform.Find("Food3").GetComponent<Button>();
            }
            return _catFood3;
        }
    }

	// Use this for initialization
	void Start () {
        ToInit();
        // The auto-close timer starts only after the buttons are set up, so the popup closes five
        // seconds later whether or not a food is chosen.
        StartCoroutine(DesThisYield());
	}
	
	// Update is called once per frame
	void Update () {
        // Only the first touch is checked. When it lifts off outside any UI element, tested by its
        // finger id, the popup closes, so taps on the food buttons do not dismiss it here.
        if(Input.touchCount > 0)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    DesThis();
                }
            }
        }
	}

    /// <summary>
    /// The disabled state greys the button to 0.8 and blanks its label. The enabled state restores
    /// white and shows remaining food as a rounded percentage of _newResidueFood, e.g. 30 of 120
    /// shows 25%.
    /// </summary>
    void ToSet1Color(bool b)
    {
        if (!b)
        {
            CatFood1.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
            CatFood1.enabled = false;
            CatFood1.transform.Find("NumBG/Num").GetComponent<Text>().text = string.Empty;
        }
        else
        {
            CatFood1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            CatFood1.enabled = true;
            InstrumentDic _instrument = GameController._init.ToGetInstrument(1);
            CatFood1.transform.Find("NumBG/Num").GetComponent<Text>().text = Mathf.Round((float)_instrument._residueFood / _instrument._newResidueFood * 100) + "%";
        }
    }

    /// <summary>
    /// Same as ToSet1Color, for button 2 and instrument 2.
    /// </summary>
    void ToSet2Color(bool b)
    {
        if (!b)
        {
            CatFood2.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
            CatFood2.enabled = false;
            CatFood2.transform.Find("NumBG/Num").GetComponent<Text>().text = string.Empty;
        }
        else
        {
            CatFood2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            CatFood2.enabled = true;
            InstrumentDic _instrument = GameController._init.ToGetInstrument(2);
            CatFood2.transform.Find("NumBG/Num").GetComponent<Text>().text = Mathf.Round((float)_instrument._residueFood / _instrument._newResidueFood * 100) + "%";
        }
    }

    /// <summary>
    /// Same as ToSet1Color, for button 3 and instrument 3.
    /// </summary>
    void ToSet3Color(bool b)
    {
        if (!b)
        {
            CatFood3.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
            CatFood3.enabled = false;
            CatFood3.transform.Find("NumBG/Num").GetComponent<Text>().text = string.Empty;
        }
        else
        {
            CatFood3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            CatFood3.enabled = true;
            InstrumentDic _instrument = GameController._init.ToGetInstrument(3);
            CatFood3.transform.Find("NumBG/Num").GetComponent<Text>().text = Mathf.Round((float)_instrument._residueFood / _instrument._newResidueFood * 100) + "%";
        }
    }

    /// <summary>
    /// Instrument ids 1 to 3 map to the three buttons in order, and ToGetHaveInstrument picks the
    /// enabled or greyed state for each.
    /// </summary>
    void ToInit()
    {
        for(int i = 1; i < 4; i++)
        {
            if(i == 1)
            {
                ToSet1Color(GameController._init.ToGetHaveInstrument(i));
            }
            else if(i == 2)
            {
                ToSet2Color(GameController._init.ToGetHaveInstrument(i));
            }
            else if(i == 3)
            {
                ToSet3Color(GameController._init.ToGetHaveInstrument(i));
            }
        }
    }

    public void ToClick1()
    {
        AudioController._init.ToPlayClip("ui");
        // Passing 0 recomputes hunger from the time since the last meal without changing it; 90 or
        // more counts as not hungry and shows a hint.
        if(ThisPet.ToSetHungerNum(0) >= 90)
        {
            OpenEvent._init.ToOpenHint("阿喵还不饿");
            return;
        }
        InstrumentDic _instrument = GameController._init.ToGetInstrument(1);
        // An instrument with zero or negative remaining food is refused with a hint to buy more.
        if(_instrument._residueFood <= 0)
        {
            OpenEvent._init.ToOpenHint("食物不够了，去买点吧");
            return;
        }
        // CatFoodBox is told about instrument 1 before the pet eats; ToEat repeats the hunger
        // check on its own.
        CatFoodBox._init.ToSetFood(true, 1);
        ThisPet.ToEat(_instrument);
        DesThis();
    }

    public void ToClick2()
    {
        AudioController._init.ToPlayClip("ui");
        if (ThisPet.ToSetHungerNum(0) >= 90)
        {
            OpenEvent._init.ToOpenHint("阿喵还不饿");
            return;
        }
        InstrumentDic _instrument = GameController._init.ToGetInstrument(2);
        if (_instrument._residueFood <= 0)
        {
            OpenEvent._init.ToOpenHint("食物不够了，去买点吧");
            return;
        }
        CatFoodBox._init.ToSetFood(true, 2);
        ThisPet.ToEat(_instrument);
        DesThis();
    }

    public void ToClick3()
    {
        AudioController._init.ToPlayClip("ui");
        if (ThisPet.ToSetHungerNum(0) >= 90)
        {
            OpenEvent._init.ToOpenHint("阿喵还不饿");
            return;
        }
        InstrumentDic _instrument = GameController._init.ToGetInstrument(3);
        if (_instrument._residueFood <= 0)
        {
            OpenEvent._init.ToOpenHint("食物不够了，去买点吧");
            return;
        }
        CatFoodBox._init.ToSetFood(true, 3);
        ThisPet.ToEat(_instrument);
        DesThis();
    }

    /// <summary>
    /// Destroying the game object also ends the countdown coroutine running on this component.
    /// </summary>
    void DesThis()
    {
        StopCoroutine(DesThisYield());
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Waits five seconds of scaled game time, then closes the popup.
    /// </summary>
    IEnumerator DesThisYield()
    {
        yield return new WaitForSeconds(5);
        DesThis();
    }
}
