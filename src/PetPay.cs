/*
 * Asks the player to confirm adopting a pet. ToSetPet must run first to choose the species and
 * show its name. ToYes then charges 500 gold and, on success, adds the pet and has the PetMask two
 * levels up disable that species' button. ToNewPlayerYes does the same and also advances the
 * new-player guide. Every answer closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetPay : MonoBehaviour
{
    private AllEnum.EPet _pet;

    public void ToSetPet(AllEnum.EPet pet)
    {
        _pet = pet;
        // Only Cat and Dog set a name, and any other species leaves the previous text.
        switch (pet)
        {
            case AllEnum.EPet.Cat:
                transform.Find("Name").GetComponent<Text>().text = "阿喵";
                break;

            case AllEnum.EPet.Dog:
                transform.Find("Name").GetComponent<Text>().text = "阿汪";
                break;
        }
    }

    public void ToYes()
    {
        if (Gold._init.ToAddGold(-500, false))
        {
            GameController._init.ToAddPet(_pet);
            switch (_pet)
            {
                case AllEnum.EPet.Cat:
                    transform.parent.parent.GetComponent<PetMask>().ToCloseCatButton();
                    break;

                case AllEnum.EPet.Dog:
                    transform.parent.parent.GetComponent<PetMask>().ToCloseDogButton();
                    break;
            }

            gameObject.SetActive(false);
        }
        else
        {
            // A failed payment closes the dialog with no pet added.
            gameObject.SetActive(false);
        }
    }

    public void ToNo()
    {
        gameObject.SetActive(false);
    }

    public void ToNewPlayerYes()
    {
        if (Gold._init.ToAddGold(-500, false))
        {
            GameController._init.ToAddPet(_pet);
            switch (_pet)
            {
                case AllEnum.EPet.Cat:
                    transform.parent.parent.GetComponent<PetMask>().ToCloseCatButton();
                    break;

                case AllEnum.EPet.Dog:
                    transform.parent.parent.GetComponent<PetMask>().ToCloseDogButton();
                    break;
            }
            // The guide step is taken only after a successful purchase.
            NewPlayerController._init.ToClick5Yes();
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
