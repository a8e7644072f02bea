/*
 * Eating action. On its first tick it starts the Eat animation and rolls a duration, then adds a
 * fixed 0.02 per tick. When the total reaches the duration it takes one unit from the target food
 * box and asks the AI for a new action.
 */
using UnityEngine;

public class AIEat : AnimalAIAction
{
    private float _timer;
    private float _nowTime;
    private bool _chase = true;

    public override void ToAction(Animator _ani, AnimalAI ai, Transform transfrom, Transform _targetPlay)
    {
        if (_chase)
        {
            // Duration is 30 to 60 units, so a 30-unit meal lasts 1500 ticks.
            _timer = UnityEngine.Random.Range(30f, 60f);
            ai.ToSetAnimator("Eat");
            _chase = false;
        }

        _nowTime += 0.02f;
        if (_nowTime >= _timer)
        {
            _timer = 0f;
            _nowTime = 0f;
            //Instrument食物减少
            if (ai._thisPet._species == AllEnum.EPet.Cat)
            {
                // The species picks which box component to read. The target is the box that
                // ToAIEat set through FoodTarget before find-way walked there.
                _targetPlay.GetComponent<CatFoodBox>().ToSetFood(false, 1);
            }
            else
            {
                _targetPlay.GetComponent<DogFoodBox>().ToSetFood(false, 1);
            }

            _chase = true;
            ai.ToGetAction();
        }
    }
    public override void ToEnd()
    {
        // An interrupted meal takes no food, and the reset makes the next meal roll a fresh
        // duration.
        _timer = 0f;
        _nowTime = 0f;
        _chase = true;
    }
}
