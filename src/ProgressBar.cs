/*
 * Each frame moves a loading slider toward GameController._loadingNum by at most 0.015 and shows
 * it as a whole percentage; once full it may start a random event, tells GameController loading is
 * over and destroys its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour {
    public Slider _slider;//slider自带的
    public float _sliderTarget;
    public Text _textNum;

    // Use this for initialization
    void Start() {
        _slider = GetComponent<Slider>();
        _textNum = transform.Find("NumText").GetComponent<Text>();
        _slider.value = 0;//默认为0
    }

    // Update is called once per frame
    void Update() {
        ToRun();
    }
    public void ToRun() {
        _sliderTarget = GameController._init._loadingNum;
        if (_slider.value < _sliderTarget) {
            // Going from 0 to 1 takes at least 67 frames, and 0.996 shows as 99 because the cast
            // truncates.
            _slider.value = Mathf.MoveTowards(_slider.value, _sliderTarget, 0.015f);//移向终点的值，0.015f
            _textNum.text = ((int)(_slider.value * 100)).ToString();
        }
        if (_slider.value >= 1) {//直到值最终等于1，并且加载完成
            if (GameController._init._petList.Count > 0) {
                OpenEvent._init.ToStartGameRandomEvent();
            }

            GameController._init.ToLoadOver();
            Destroy(transform.parent.gameObject);
        }
    }
}
