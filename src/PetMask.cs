/*
 * Shows the adoption choices for the cat and the dog. On enable, each pet already in
 * GameController's list disables its species' button and labels it as adopted. The add methods
 * point the PetPay dialog at a species and show it. That dialog calls back into the close methods
 * after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetMask : MonoBehaviour
{
    public Image _catButton;
    public Image _dogButton;

    private PetPay _pay;

    private void OnEnable()
    {
        ToForeachPetList();
    }

    private void ToForeachPetList()
    {
        foreach (Pet p in GameController._init._petList)
        {
            if (p._species == AllEnum.EPet.Cat)
            {
                ToCloseCatButton();
            }
            else if (p._species == AllEnum.EPet.Dog)
            {
                ToCloseDogButton();
            }
        }
    }

    private PetPay Pay
    {
        get
        {
            // The child is found again on every access, and the field keeps only the latest
            // result.
            _pay = transform.Find("Pet_Mask/PetPay").GetComponent<PetPay>();
            return _pay;
        }
    }

    public void ToAddCat()
    {
        Pay.ToSetPet(AllEnum.EPet.Cat);
        Pay.gameObject.SetActive(true);
    }

    public void ToAddDog()
    {
        Pay.ToSetPet(AllEnum.EPet.Dog);
        Pay.gameObject.SetActive(true);
    }

    public void ToCloseCatButton()
    {
        if (_catButton == null)
        {
            _catButton = transform.Find("Pet_Mask/Cat").GetComponent<Image>();
        }
        _catButton.transform.Find("Text").GetComponent<Text>().text = "已被收养";
        // Only the Button component is disabled, so the image stays visible, and nothing in this
        // class turns it back on.
        _catButton.GetComponent<Button>().enabled = false;
    }

    public void ToCloseDogButton()
    {
        if (_dogButton == null)
        {
            _dogButton = transform.Find("Pet_Mask/Dog").GetComponent<Image>();
        }
        _dogButton.transform.Find("Text").GetComponent<Text>().text = "已被收养";
        _dogButton.GetComponent<Button>().enabled = false;
    }
}
