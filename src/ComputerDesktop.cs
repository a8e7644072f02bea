/*
 * Runs the computer desktop, where a row of taskbar buttons each toggles one of seven panels.
 * Every ToOpen* method first hides all panels through ToCloseAny and plays a UI sound. A second
 * click on the selected button just clears the selection. A click on another button greys the old
 * one, highlights the new one and shows its panel. _clickTarget is the selection these methods
 * share. Panel references are looked up by child path on first use and cached. ToCloseComputer
 * hides the panels and the desktop and asks BackGround to turn the computer light off.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class ComputerDesktop : MonoBehaviour
{
    /// <summary>
    /// The ToGet* methods fill these fields on first use, so each child path is searched only while
    /// its field is null.
    /// </summary>
    private GameObject _shop;
    private GameObject _photo;
    private GameObject _pet;
    private GameObject _volume;
    private GameObject _clean;

    private GameObject _hosipital;
    private GameObject _card;

    /// <summary>
    /// GetButS finds these button images again on every OnEnable, and their colour shows which
    /// panel is open.
    /// </summary>
    private Image _petBut;
    private Image _photoBut;
    private Image _shopBut;
    private Image _cleanBut;
    private Image _volumeBut;
    private Image _hosipitalBut;
    private Image _cardBut;

    /// <summary>
    /// This is the highlighted taskbar button, or null when no panel is open; a second click on the
    /// same button closes its panel because the ToOpen* methods compare against it.
    /// </summary>
    private Image _clickTarget;

    private void OnEnable()
    {
        // All panels are hidden before the buttons are fetched, so the desktop always opens with
        // no panel showing.
        ToCloseAny();
        GetButS();

        // The button left selected from the last session is greyed like the others before the
        // selection is cleared.
        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = null;
    }

    private void GetButS()
    {
        // Each button is reset to the idle grey 0.9 as it is found; a missing child under
        // Computer_Bottom makes its line throw.
        _petBut = transform.Find("Computer_Desktop/Computer_Bottom/PetView").GetComponent<Image>();
        _petBut.color = new Color(0.9f, 0.9f, 0.9f);
        _photoBut = transform.Find("Computer_Desktop/Computer_Bottom/PictureView").GetComponent<Image>();
        _photoBut.color = new Color(0.9f, 0.9f, 0.9f);
        _shopBut = transform.Find("Computer_Desktop/Computer_Bottom/ShopView").GetComponent<Image>();
        _shopBut.color = new Color(0.9f, 0.9f, 0.9f);
        _volumeBut = transform.Find("Computer_Desktop/Computer_Bottom/Volume_Button").GetComponent<Image>();
        _volumeBut.color = new Color(0.9f, 0.9f, 0.9f);
        _cleanBut = transform.Find("Computer_Desktop/Computer_Bottom/CleanView").GetComponent<Image>();
        _cleanBut.color = new Color(0.9f, 0.9f, 0.9f);
        _hosipitalBut = transform.Find("Computer_Desktop/Computer_Bottom/HospitalView").GetComponent<Image>();
        _hosipitalBut.color = new Color(0.9f, 0.9f, 0.9f);
        _cardBut = transform.Find("Computer_Desktop/Computer_Bottom/CardView").GetComponent<Image>();
        _cardBut.color = new Color(0.9f, 0.9f, 0.9f);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ToOpenShop()
    {
        // Closing every panel first leaves at most one panel visible after this method, whichever
        // branch runs.
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        // The panel is already hidden, so greying the button and clearing the selection completes
        // the toggle-off; with the shop open, a click on shop leaves nothing visible and
        // _clickTarget null.
        if (_clickTarget != null && _clickTarget == _shopBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }
        // When another button was selected, it is greyed before this one takes the red highlight
        // (1, 0.15, 0.1).
        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _shopBut;
        _clickTarget.color = new Color(1f, 0.15f, 0.1f);
        ToGetShop().SetActive(true);
    }

    public void ToOpenPhoto()
    {
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        if (_clickTarget != null && _clickTarget == _photoBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }

        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _photoBut;
        _clickTarget.color = new Color(1f, 0.15f, 0.1f);
        ToGetPhoto().SetActive(true);
    }

    public void ToOpenHospital()
    {
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        if (_clickTarget != null && _clickTarget == _hosipitalBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }

        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _hosipitalBut;
        _clickTarget.color = new Color(1f, 0.15f, 0.1f);
        ToGetHospital().SetActive(true);
    }

    public void ToOpenPet()
    {
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        if (_clickTarget != null && _clickTarget == _petBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }

        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _petBut;
        _clickTarget.color = new Color(1f, 0.15f, 0.1f);
        ToGetPet().SetActive(true);
    }

    public void ToOpenClean()
    {
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        if (_clickTarget != null && _clickTarget == _cleanBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }

        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _cleanBut;
        _clickTarget.color = new Color(1f, 0.15f, 0.1f);
        ToGetClean().SetActive(true);
    }

    public void ToOpenVolume()
    {
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        if (_clickTarget != null && _clickTarget == _volumeBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }

        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _volumeBut;
        // The volume button uses a cyan highlight (0.35, 0.9, 0.9) instead of the red of the other
        // buttons.
        _clickTarget.color = new Color(0.35f, 0.9f, 0.9f);
        ToGetVolume().SetActive(true);
    }

    public void ToOpenCard()
    {
        ToCloseAny();

        //按钮音效
        AudioController._init.ToPlayClip("ui");

        if (_clickTarget != null && _clickTarget == _cardBut)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
            _clickTarget = null;
            return;
        }

        if (_clickTarget != null)
        {
            _clickTarget.color = new Color(0.9f, 0.9f, 0.9f);
        }
        _clickTarget = _cardBut;
        _clickTarget.color = new Color(1f, 0.15f, 0.1f);
        ToGetCard().SetActive(true);
    }

    public void ToCloseComputer()
    {
        // Panels are hidden before the desktop itself, and clearing the selection leaves the next
        // OnEnable nothing to re-grey; GetButS greys every button anyway.
        ToCloseAny();
        gameObject.SetActive(false);
        _clickTarget = null;

        BackGround._init.ToCloseComputerLight();
    }

    /// <summary>
    /// Hides all seven panels, and the first call also caches each panel reference through its
    /// ToGet* method.
    /// </summary>
    private void ToCloseAny()
    {
        ToGetPhoto().SetActive(false);
        ToGetShop().SetActive(false);
        ToGetPet().SetActive(false);

        ToGetHospital().SetActive(false);
        ToGetVolume().SetActive(false);
        ToGetClean().SetActive(false);
        ToGetCard().SetActive(false);
    }

    private GameObject ToGetPet()
    {
        if (_pet == null)
        {
            _pet = transform.Find("Pet_Panel").gameObject;
        }
        return _pet;
    }

    private GameObject ToGetCard()
    {
        if (_card == null)
        {
            _card = transform.Find("Card_Panel").gameObject;
        }
        return _card;
    }

    private GameObject ToGetHospital()
    {
        if (_hosipital == null)
        {
            _hosipital = transform.Find("HospitalView_Panel").gameObject;
        }
        return _hosipital;
    }

    private GameObject ToGetClean()
    {
        if (_clean == null)
        {
            _clean = transform.Find("CleanView_Panel").gameObject;
        }
        return _clean;
    }

    private GameObject ToGetVolume()
    {
        if (_volume == null)
        {
            // The volume panel is a child of the volume button, so its path runs through the
            // taskbar.
            _volume = transform.Find("Computer_Desktop/Computer_Bottom/Volume_Button/Volume_Panel").gameObject;
        }
        return _volume;
    }

    private GameObject ToGetPhoto()
    {
        if (_photo != null)
        {
            return _photo;
        }
        // transform.Find gives null for a missing child, and reading gameObject from it throws;
        // the catch logs this and leaves _photo null, so the next call tries again.
        try
        {
            _photo = transform.Find("PictureView_Panel").gameObject;
        }
        catch
        {
            Debug.Log("图片查看器找不到了");
        }
        return _photo;
    }

    private GameObject ToGetShop()
    {
        if (_shop != null)
        {
            return _shop;
        }
        try
        {
            // This is the same guarded lookup as ToGetPhoto, done for the shop panel.
            _shop = transform.Find("ShopS_Panel").gameObject;
        }
        catch
        {
            Debug.Log("商店页面找不到了");
        }
        return _shop;
    }
}
