/*
 * Keeps one background object alive across scene loads. It swaps the day and night indoor sprites
 * together with the matching night-light child, and switches a computer-light child. The light can
 * be turned off after a delay, and any direct toggle cancels a pending delayed close.
 */
using System.Collections;
using UnityEngine;

public class BackGround : MonoBehaviour {
    public static BackGround _init;
    IEnumerator _closeLight;
    void Awake()
    {
        // Only the first instance becomes _init; a later one is destroyed, so none piles up.
        if(_init==null)
            _init = this;
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
	}
    
    public void ToSetBackGround_Day()
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BackGround/Indoor_Day");
        // The night-light child is shown only with the night sprite.
        transform.Find("Indoor_Night_Light").gameObject.SetActive(false);
    }
    public void ToSetBackGround_Night()
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BackGround/Indoor_Night");
        transform.Find("Indoor_Night_Light").gameObject.SetActive(true);
    }
    public void ToOpenComputerLight(bool isOpen)
    {
        transform.Find("Computer_Light").gameObject.SetActive(isOpen);
        // Stopping the pending close keeps a queued CloseLight from switching off a light that was
        // just turned on.
        if (_closeLight != null) StopCoroutine(_closeLight);
    }
    public void ToCloseComputerLight()
    {
        // Stored so that ToOpenComputerLight can stop it.
        _closeLight = CloseLight();
        StartCoroutine(_closeLight);
    }
    IEnumerator CloseLight()
    {
        // The light stays on for three seconds before it closes.
        yield return new WaitForSeconds(3f);
        ToOpenComputerLight(false);
    }
}
