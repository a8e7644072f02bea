/*
 * Confirmation panel for the chosen job. ToSetWork stores the work and shows its label, and
 * ToSetActive hides the panel. ToYes saves the work to GameController's save data, pays a one-time
 * gold reward and plays the parent's WorkClose animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class workConfirm : MonoBehaviour {

    public Text _workName;
    public AllEnum.EWork _work;

    public void ToSetWork(AllEnum.EWork work)
    {
        this._work = work;
        AudioController._init.ToPlayClip("ui");
        if(_workName == null)
        {
            _workName = transform.Find("workName").GetComponent<Text>();
        }
        switch (work)
        {
            case AllEnum.EWork.Student:
                this._workName.text = "红领巾";
                break;
            case AllEnum.EWork.Office:
                this._workName.text = "领带";
                break;
        }
    }

    public void ToSetActive()
    {
        gameObject.SetActive(false);
    }

    public void ToYes()
    {
        AudioController._init.ToPlayClip("ui");
        GameController._init._save._work = _work;
        switch (_work)
        {
            case AllEnum.EWork.Student:
                // Student pays 500 gold and Office pays 700; any other work is saved with no
                // reward.
                Gold._init.ToAddGold(500, false);
                break;
            case AllEnum.EWork.Office:
                Gold._init.ToAddGold(700, false);
                break;
        }
        transform.parent.GetComponent<Animator>().Play("WorkClose");
    }
}
