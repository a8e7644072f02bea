/*
 * Fires a mood trigger on this object's Animator, then ignores further requests for three seconds.
 * ToSetMood clears canMood after firing, and FixedUpdate adds up time until timer seconds pass and
 * reopens it.
 */
using UnityEngine;

public class PetMood : MonoBehaviour {

    private float nowTime;
    private float timer = 3;
    private Animator ani;

    Animator GetAni()
    {
        if (ani == null)
        {
            ani = GetComponent<Animator>();
        }
        return ani;
    }

    private bool canMood = true;

    void Start()
    {
        canMood = true;
    }

    void FixedUpdate()
    {
        if (!canMood)
        {
            nowTime += Time.deltaTime;
            if (nowTime >= timer)
            {
                canMood = true;
                nowTime = 0;
            }
        }
    }

    public void ToSetMood(AllEnum.EPetMood mood)
    {
        if (!canMood) return;
        // An unknown mood fires no trigger but still starts the cooldown.
        switch (mood)
        {
            case AllEnum.EPetMood.Happy:
                GetAni().SetTrigger("Happy");
                break;
            case AllEnum.EPetMood.Hunger:
                GetAni().SetTrigger("Hunger");
                break;
            case AllEnum.EPetMood.ShengQi:
                GetAni().SetTrigger("ShengQi");
                break;
            default:
                break;
        }
        canMood = false;
    }
}
