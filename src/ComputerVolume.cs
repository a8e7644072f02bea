/*
 * Finds the music and sound-effect sliders on each enable and fills them from the save's volumes.
 * The two public methods pass the current slider values to AudioController.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComputerVolume : MonoBehaviour
{
    private Slider bgm;
    private Slider se;
    private void OnEnable()
    {
        FindSlider();
        bgm.value = GameController._init._save._bgmVolume;
        se.value = GameController._init._save._clipVolume;
    }

    private void FindSlider()
    {
        bgm = transform.Find("BGMSlider").GetComponent<Slider>();
        se = transform.Find("SESlider").GetComponent<Slider>();
    }

    public void ToSetBGMVolume()
    {
        AudioController._init.ToSetBGMVolume(bgm.value);
    }

    public void ToSetClipVolume()
    {
        AudioController._init.ToSetClipVolume(se.value);
    }
}
