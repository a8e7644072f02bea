/*
 * Checks how the cat's AnimalAI changes actions. A test sets an action by name or calls one of the
 * To… reactions, then lets simulated time pass with Run("wait …") or Engine.Frame. It reads the
 * current action and its inner fields through Field to tell whether the action was replaced,
 * repeated or left alone.
 */
using UnityEngine;
using Xunit;
using static Game;

public class AITests
{
    /// <summary>
    /// Callers compare these results by reference, so a new action object of the same type still
    /// counts as a switch.
    /// </summary>
    static object Now(AnimalAI ai) => Field(ai, "_nowAction");

    [Fact]
    public void RunMovesThePetWithTheRunAnimationThenRollsANewAction()
    {
        WithCat();
        var ai = Cat.GetComponent<AnimalAI>();
        Assert.True(ai.ToSetAction("奔跑"));
        var run = Assert.IsType<AIRun>(Now(ai));
        // Taken before any time passes, so the NotEqual check below shows that the run actually
        // moved the transform.
        float x = ai.transform.position.x;
        Run("wait 0.5");
        Assert.Equal("Run", ai.GetComponent<Animator>().state);
        Assert.NotEqual(x, ai.transform.position.x);
        var target = (Vector3)Field(run, "_tarPos");
        // Facing follows the target: y is 0 when _tarPos.x is at or right of the pet, 180
        // otherwise. For example, a target at 3 and a pet at 1 gives 0.
        Assert.Equal(target.x >= ai.transform.position.x ? 0 : 180, ai.transform.rotation.eulerAngles.y);
        bool ended = false;
        // The run must end within 420 frames, either by being replaced or by setting _choice, or
        // ended stays false and the test fails.
        for (int i = 0; i < 420 && !ended; i++)
        {
            Engine.Frame();
            ended = Now(ai) != run || (bool)Field(run, "_choice");
        }
        Assert.True(ended);
    }

    [Fact]
    public void EnjoyRevoltAndSurpriseSwitchTheActionAndRepeatWithTheirFullTime()
    {
        WithCat();
        var ai = Cat.GetComponent<AnimalAI>();
        ai.ToSetAction("蹲着");
        ai.ToAIEnjoy();
        var enjoy = Assert.IsType<AIEnjoy>(Now(ai));
        Run("wait 1.9");
        Assert.Same(enjoy, Now(ai));
        Assert.Equal("Touch", ai._nowAnimationName);
        // The action survived 1.9 seconds but not 2.1, so the enjoy time lies between them.
        Run("wait 0.2");
        Assert.NotSame(enjoy, Now(ai));
        ai.ToSetAction("蹲着");
        ai.ToAIEnjoy();
        Run("wait 1");
        // Same object as before, still running after one second, so a second ToAIEnjoy brings back
        // that instance with its time started over.
        Assert.Same(enjoy, Now(ai));

        ai.ToAIRevolt();
        Assert.IsType<AIRevolt>(Now(ai));
        ai.ToAISurprise();
        Assert.IsType<AISurprise>(Now(ai));
        Run("wait 0.1");
        Assert.Equal("Surprise", ai._nowAnimationName);
    }

    [Fact]
    public void RevoltWakesASleepingPetIntoARunAndNothingInterruptsEating()
    {
        WithCat();
        var ai = Cat.GetComponent<AnimalAI>();
        ai.ToSetAction("睡觉");
        Run("wait 0.1");
        ai.ToAIRevolt();
        Assert.IsType<AIRun>(Now(ai));
        float x = ai.transform.position.x;
        Run("wait 0.5");
        Assert.Equal("Run", ai._nowAnimationName);
        Assert.NotEqual(x, ai.transform.position.x);

        // While eating, the reaction calls below leave the AIEat in place.
        ai.ToSetAction("吃饭");
        ai.ToAIEnjoy();
        ai.ToAIRevolt();
        ai.ToAISurprise();
        Assert.IsType<AIEat>(Now(ai));
    }
}
