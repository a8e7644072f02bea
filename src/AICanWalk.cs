/*
 * Lets other components set or clear the sibling AnimalAI's _canWalk flag through two public
 * methods. While the flag is false, walking and find-way movement pause. The AnimalAI is fetched
 * on first use and cached.
 */
using UnityEngine;

public class AICanWalk : MonoBehaviour
{
    AnimalAI ai;
    public AnimalAI AI { get { if (ai == null) { ai = GetComponent<AnimalAI>(); } return ai; } }
    public void ToSetWalkTrue()
    {
        AI._canWalk = true;
    }
    public void ToSetWalkFalse()
    {
        AI._canWalk = false;
    }
}
