/*
 * Shows the saved photos one at a time, with left and right arrows to step through them. OnEnable
 * goes back to the first photo, tints the background by time of day and calls ToSetPicture. Every
 * navigation call also uses ToSetPicture to refresh the image and both arrows. _nowPicture indexes
 * the save's _photoList and is shared by all these methods.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComputerPictureView : MonoBehaviour
{
    public Image _picture;
    public Text _pictureText;

    public int _nowPicture;

    public GameObject _nextButton;
    public GameObject _lastButton;

    private void OnEnable()
    {
        _nowPicture = 0;

        ToSetBGColor();
        ToSetPicture();
    }

    public Dictionary<string, string> PhotoTextDic => GameController._init._photoTxtDic;

    private void ToSetBGColor()
    {
        if (GameController._init.ToTimeIsDark())
        {
            // The background is the darker grey 153 while ToTimeIsDark reports dark, and the
            // lighter grey 204 otherwise.
            transform.Find("Picture_BG").GetComponent<Image>().color = new Color(153f / 255f, 153f / 255f, 153f / 255f);
        }
        else
        {
            transform.Find("Picture_BG").GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f);
        }
    }

    public void ToClosePictureView()
    {
        gameObject.SetActive(false);
    }

    public void ToSetPicture()
    {
        if (_picture == null)
        {
            _picture = transform.Find("Picture_BG/Picture").GetComponent<Image>();
        }

        // The arrows follow the index: with 3 photos, index 0 hides left and shows right, and
        // index 2 shows left and hides right.
        if (_nowPicture <= 0)
        {
            ToSetLastButtonActive(false);
        }
        else
        {
            ToSetLastButtonActive(true);
        }

        if (_nowPicture >= GameController._init.ToGetSave()._photoList.Count - 1)
        {
            ToSetNextButtonActive(false);
        }
        else
        {
            ToSetNextButtonActive(true);
        }

        // With no photos yet there is nothing to show, and both arrows are hidden above.
        if (GameController._init.ToGetSave()._photoList.Count > 0)
        {
            // Each list entry is appended to AllStatic.photoPath, and the result is loaded as a
            // Sprite from Resources.
            _picture.sprite = Resources.Load<Sprite>(AllStatic.photoPath + GameController._init.ToGetSave()._photoList[_nowPicture]);
        }
    }

    public void ToNextPicture()
    {
        // This bound keeps the index below Count, so it never passes the last photo.
        if (_nowPicture + 1 < GameController._init.ToGetSave()._photoList.Count)
        {
            _nowPicture += 1;
            ToSetPicture();
        }
    }

    public void ToLastPicture()
    {
        if (_nowPicture > 0)
        {
            _nowPicture -= 1;
            ToSetPicture();
        }
        else
        {
            // At the first photo the index is clamped to 0 and the left arrow is hidden again.
            _nowPicture = 0;
            ToSetLastButtonActive(false);
        }
    }

    public void ToSetNextButtonActive(bool a)
    {
        if (_nextButton == null)
        {
            _nextButton = transform.Find("Picture_BG/Picture_Button_Right").gameObject;
        }
        _nextButton.SetActive(a);
    }

    public void ToSetLastButtonActive(bool a)
    {
        if (_lastButton == null)
        {
            _lastButton = transform.Find("Picture_BG/Picture_Button_Left").gameObject;
        }
        _lastButton.SetActive(a);
    }
}
