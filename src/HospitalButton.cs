/*
 * Sits on each hospital button and sets it up on every enable. If the player owns _Pet, it enables
 * the Button found on this object or its children. Otherwise it greys that button to 0.7 and
 * disables it. The three properties look up and cache the Hospital two levels up, this object's
 * Image and that Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class HospitalButton : MonoBehaviour
{
    public AllEnum.EPet _Pet;
    private Hospital _hospitalPanel;
    private Image _bg;
    private Button _but;

    private void OnEnable()
    {
        if (GameController._init.ToGetHavePet(_Pet))
        {
            But.enabled = true;
            But.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            But.GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f);
            But.enabled = false;
        }
    }

    public Hospital HospitalPanel
    {
        get
        {
            if (_hospitalPanel == null)
            {
                _hospitalPanel = transform.parent.parent.GetComponent<Hospital>();
            }
            return _hospitalPanel;
        }
    }

    public Image BG
    {
        get
        {
            if (_bg == null)
            {
                _bg = GetComponent<Image>();
            }
            return _bg;
        }
    }

    public Button But
    {
        get
        {
            if (_but == null)
            {
                _but = GetComponentInChildren<Button>();
            }
            return _but;
        }
    }
}
