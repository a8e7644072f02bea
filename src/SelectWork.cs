/*
 * A two-choice job picker that needs two taps on the same option. The first tap darkens the option
 * to 0.5 grey, restores the other to white and remembers it in _select. A second tap on the same
 * option opens the confirmBG panel with the matching work. The child images and the confirm panel
 * are found by name when they are not assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectWork : MonoBehaviour {

    public GameObject _select;
    public workConfirm _confirm;
    public Image _honglingjin;
    public Image _lingdai;

    public void ToSetHonglingjinColor()
    {
        if(_honglingjin == null)
        {
            _honglingjin = transform.Find("honglingjin").GetComponent<Image>();
        }
        if(_lingdai == null)
        {
            _lingdai = transform.Find("lingdai").GetComponent<Image>();
        }
        // Comparing against _select lets a tap on the other option simply move the selection
        // instead of confirming.
        if (_select != _honglingjin.gameObject)
        {
            _select = _honglingjin.gameObject;
            _honglingjin.color = new Color(0.5f, 0.5f, 0.5f, 1);
            _lingdai.color = new Color(1, 1, 1, 1);
        }
        else
        {
            if (_confirm == null)
            {
                _confirm = transform.Find("confirmBG").GetComponent<workConfirm>();
            }
            _confirm.gameObject.SetActive(true);
            _confirm.ToSetWork(AllEnum.EWork.Student);
        }
    }

    public void ToSetLingdaiColor()
    {
        if (_honglingjin == null)
        {
            _honglingjin = transform.Find("honglingjin").GetComponent<Image>();
        }
        if (_lingdai == null)
        {
            _lingdai = transform.Find("lingdai").GetComponent<Image>();
        }
        if (_select != _lingdai.gameObject)
        {
            _select = _lingdai.gameObject;
            _lingdai.color = new Color(0.5f, 0.5f, 0.5f, 1);
            _honglingjin.color = new Color(1, 1, 1, 1);
        }
        else
        {
            if (_confirm == null)
            {
                _confirm = transform.Find("confirmBG").GetComponent<workConfirm>();
            }
            _confirm.gameObject.SetActive(true);
            _confirm.ToSetWork(AllEnum.EWork.Office);
        }
    }

    /// <summary>
    /// Removes the whole picker, including the confirm panel that is its child.
    /// </summary>
    public void ToDestoryThis()
    {
        Destroy(this.gameObject);
    }
}
