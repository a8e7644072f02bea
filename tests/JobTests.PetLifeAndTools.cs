/*
 * Checks how a pet picks and carries out its behaviours through AnimalAI, and how Instrument and
 * Demo02 export the item table. The AI tests call ToGetAction or ToSetAction directly and read the
 * private current action by reflection through Field. The export test builds its own small scene
 * instead of the game's.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public partial class JobTests
{
    [Fact]
    public void PetsPickBehavioursByActionValueAndTimeOfDay()
    {
        WithCat();
        var ai = Cat.GetComponent<AnimalAI>();
        // Gold is set high so charges never run short. After the loops, the drop must be a
        // positive multiple of 300, and photo 23 must have been recorded.
        Gold._init.ToSetGold(100000);
        var seen = new Dictionary<(bool, int), List<string>>();
        // Makes 300 picks for each combination of night or day and action value 0 or 95. At night
        // with 0, the pet mostly finds its way, over 150 times. By day with 95, it does so under
        // 90 times, runs at least once, and never plays.
        foreach (var night in new[] { true, false })
            foreach (var action in new[] { 0, 95 })
            {
                GameController._init._nowIsNight = night ? AllEnum.EJudge.True : AllEnum.EJudge.False;
                Cat._actionNum = action;
                var list = seen[(night, action)] = new List<string>();
                for (int i = 0; i < 300; i++)
                {
                    ai.ToGetAction();
                    list.Add(Field(ai, "_nowAction").GetType().Name);
                }
            }
        Assert.True(seen[(true, 0)].FindAll(a => a == "AIFindWay").Count > 150);
        Assert.True(seen[(false, 95)].FindAll(a => a == "AIFindWay").Count < 90);
        Assert.Contains("AIRun", seen[(false, 95)]);
        Assert.DoesNotContain("AIPlay", seen[(false, 95)]);
        Assert.Contains(23, GameController._init._save._photoList);
        Assert.Equal(0, (100000 - GoldNum) % 300);
        Assert.True(GoldNum < 100000);

        // Once item 11 is owned, AIPlay turns up within 300 picks.
        GameController._init.ToAddNew(new InstrumentDic { _ID = 11, _residueFood = 1 });
        for (int i = 0; i < 300 && !(Field(ai, "_nowAction") is AIPlay); i++) ai.ToGetAction();
        Assert.IsType<AIPlay>(Field(ai, "_nowAction"));

        // A bare Pet must create its AI by itself within one frame.
        var bare = new GameObject("Pet").AddComponent<Pet>();
        Run("wait 0.1");
        Assert.NotNull(bare._ai);
    }

    [Fact]
    public void APetWalksToBedAndSleepsAndShowsHungerEveryNinetySeconds()
    {
        WithCat(1);
        var ai = Cat.GetComponent<AnimalAI>();
        // Aims the AI at its sleep target and starts 寻路. After 15 s the cat lies near x = -4 in
        // the no-bed pose. Adding item 7 and then calling 睡觉 switches it to Sleep.
        ai._targetPlay = ai.SleepTarget;
        ai.ToSetAction("寻路");
        Run("wait 15");
        Assert.Equal("SleepNoBed", ai._nowAnimationName);
        Assert.InRange(Cat.transform.position.x, -4.5f, -3.5f);
        GameController._init.ToAddNew(new InstrumentDic { _ID = 7, _residueFood = 1 });
        ai.ToSetAction("睡觉");
        Run("wait 0.1");
        Assert.Equal("Sleep", ai._nowAnimationName);

        // With the last meal 10 hours ago, the Hunger mood shows within 90 s.
        Cat._lastEatTime = Ago(10);
        Run("wait 90");
        Assert.Equal("Hunger", Cat.transform.Find("Mood").GetComponent<Animator>().state);
    }

    [Fact]
    public void InstrumentsExportTheItemTableAndCopyAnEntry()
    {
        var items = new List<Instrument>();
        Start(build: () =>
        {
            new GameObject("Demo02").AddComponent<Demo02>();
            for (int id = 1; id <= 2; id++)
            {
                var ins = new GameObject("Instrument" + id).AddComponent<Instrument>();
                ins._ID = id;
                ins._name = "道具" + id;
                ins._price = 10 * id;
                items.Add(ins);
            }
        });
        // Each ToDDD writes the instrument into Demo02's table. Writing ID 1 again after renaming
        // it keeps the first entry, so the JSON still holds 道具1. Item 2's price is 10 × 2 = 20.
        foreach (var ins in items) ins.ToDDD();
        items[0]._name = "改过的";
        items[0].ToDDD();
        Demo02._init.ToWriteSaveDic(Demo02._init.dic);
        var table = (Dictionary<int, Demo>)IOHelper.GetData(Application.dataPath + "/Txt/GameDataDic.json", typeof(Dictionary<int, Demo>));
        Assert.Equal("道具1", table[1]._name);
        Assert.Equal(20, table[2]._price);

        // ToSetNum copies the entry's ID, name and price onto the component.
        items[0].ToSetNum(new InstrumentDic { _ID = 5, _name = "猫窝", _price = 200, _destorySpeed = 0 });
        Assert.Equal((5, "猫窝", 200), (items[0]._ID, items[0]._name, items[0]._price));
    }
}
