using System.Collections;
using UnityEngine;

public class BackGround : MonoBehaviour {
    public static BackGround _init;
    void Awake()
    {
        // Only the first instance becomes _init.
        if(_init==null)
            _init = this;
        // Also runs for any later instance, so duplicates persist across scene loads too.
        DontDestroyOnLoad(gameObject);
	}
    
    public void ToSetBackGround_Day()
    {
        // The sprite is reloaded from Resources/BackGround on every switch.
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BackGround/Indoor_Day");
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
        StopCoroutine(CloseLight());
    }
    public void ToCloseComputerLight()
    {
        StartCoroutine(CloseLight());
    }
    IEnumerator CloseLight()
    {
        // The light switches off after a three-second delay.
        yield return new WaitForSeconds(3f);
        ToOpenComputerLight(false);
    }
}
