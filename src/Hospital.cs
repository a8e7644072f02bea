/*
 * Runs the vaccination panel with a cat button and a dog button. On each enable, a button is
 * enabled if the player owns that pet and greyed and disabled if not. A first click only selects a
 * button. A second click on it checks the 30-day limit, then charges 300 gold to vaccinate that
 * pet and open its event panel. Every outcome of the second click puts the button back to blue and
 * clears the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hospital : MonoBehaviour
{
    private Button cat;
    private Button dog;
    /// <summary>
    /// This holds the button picked by the first click and is null between completed actions.
    /// </summary>
    private Button _targetButton;

    private void OnEnable()
    {
        CloseButton();
    }

    private Button GetCat()
    {
        if (cat == null)
        {
            cat = transform.Find("VaccBG/CatVacc").GetComponent<Button>();
        }
        return cat;
    }

    private Button GetDog()
    {
        if (dog == null)
        {
            dog = transform.Find("VaccBG/DogVacc").GetComponent<Button>();
        }
        return dog;
    }

    /// <summary>
    /// Passing false paints both the button and its first child grey (204); passing true for a
    /// disabled button restores both to white.
    /// </summary>
    private void CloseCat(bool a)
    {
        if (a && !GetCat().enabled)
        {
            GetCat().GetComponent<Image>().color = new Color(1, 1, 1);
            GetCat().transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1);
        }
        // Disabling the Button component stops clicks while the images stay visible in grey.
        GetCat().enabled = a;

        if (a == false)
        {
            GetCat().GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f);
            GetCat().transform.GetChild(0).GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f);
        }
    }

    private void CloseDog(bool a)
    {
        if (a && !GetDog().enabled)
        {
            GetDog().GetComponent<Image>().color = new Color(1, 1, 1);
            GetDog().transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1);
        }
        GetDog().enabled = a;

        if (a == false)
        {
            GetDog().GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f);
            GetDog().transform.GetChild(0).GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f);
        }
    }

    private void CloseButton()
    {
        // Ownership is checked on every enable, so a pet gained while the panel was hidden gets
        // its button back in white.
        if (GameController._init.ToGetHavePet(AllEnum.EPet.Cat))
        {
            CloseCat(true);
        }
        else
        {
            CloseCat(false);
        }
        if (GameController._init.ToGetHavePet(AllEnum.EPet.Dog))
        {
            CloseDog(true);
        }
        else
        {
            CloseDog(false);
        }
    }

    public void ToClickCat()
    {
        // A first click only selects: the button turns pink (255, 69, 96) at the end of the method
        // and nothing is charged.
        if (_targetButton == null)
        {
            _targetButton = GetCat();
        }
        else
        {
            if (_targetButton == GetCat())
            {
                // The gap is measured in hours (30*24 = 720), which is 30 days, as the hint says.
                if (GameController._init.ToGetTimeDistance(GameController._init.ToGetPet(AllEnum.EPet.Cat)._lastVaccinationTime, GameController._init.ToNoNetGetTime(false)) <= 30f * 24f)
                {
                    OpenEvent._init.ToOpenHint("阿喵距离上次接种疫苗还不到30天！");
                    _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                    _targetButton = null;
                    return;
                }

                // Vaccination costs 300 gold, and the pet is vaccinated and event panel 5 opened
                // only when ToAddGold returns true.
                if (Gold._init.ToAddGold(-300, false))
                {
                    GameController._init.ToGetPet(AllEnum.EPet.Cat).ToVacc();
                    OpenEvent._init.ToOpenEventPanel(5);

                    _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                    _targetButton = null;
                    return;
                }
                else
                {
                    // When ToAddGold returns false, the selection is dropped and the button goes
                    // back to the blue idle colour (69, 209, 255).
                    _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                    _targetButton = null;
                    return;
                }

            }
            else
            {
                // If the dog was selected, it turns blue and the cat becomes the selection, so
                // switching pets never vaccinates.
                _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                _targetButton = GetCat();
            }
        }
        _targetButton.GetComponent<Image>().color = new Color(1f, 69f / 255f, 96f / 255f);
    }

    public void ToClickDog()
    {
        if (_targetButton == null)
        {
            _targetButton = GetDog();
        }
        else
        {
            if (_targetButton == GetDog())
            {
                // The dog has the same 720-hour limit as the cat.
                if (GameController._init.ToGetTimeDistance(GameController._init.ToGetPet(AllEnum.EPet.Dog)._lastVaccinationTime, GameController._init.ToNoNetGetTime(false)) <= 30f * 24f)
                {
                    OpenEvent._init.ToOpenHint("阿汪距离上次接种疫苗还不到30天！");
                    _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                    _targetButton = null;
                    return;
                }

                if (Gold._init.ToAddGold(-300, false))
                {
                    GameController._init.ToGetPet(AllEnum.EPet.Dog).ToVacc();
                    // Event panel 6 is the dog's counterpart of panel 5 in ToClickCat.
                    OpenEvent._init.ToOpenEventPanel(6);

                    _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                    _targetButton = null;
                    return;
                }
                else
                {
                    _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                    _targetButton = null;
                    return;
                }

            }
            else
            {
                _targetButton.GetComponent<Image>().color = new Color(69f / 255f, 209f / 255f, 1);
                _targetButton = GetDog();
            }
        }
        _targetButton.GetComponent<Image>().color = new Color(1f, 69f / 255f, 96f / 255f);
    }
}
