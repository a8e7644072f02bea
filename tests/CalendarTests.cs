/*
 * Checks the calendar helpers on GameController: hour distances in both directions, day of year
 * and back, adding hours across days and years, rest days, and dark hours. Every test works on the
 * instance that Gc returns and sets _nowTime or _nowIsNight on it directly.
 */
using Xunit;
using static Game;

public class CalendarTests
{
    /// <summary>
    /// The month goes into the mouth field. Hour and minute default to 0, so a call with three
    /// arguments means midnight.
    /// </summary>
    static TimeStruct T(int year, int month, int day, int hour = 0, int min = 0) => new TimeStruct { year = year, mouth = month, day = day, hour = hour, min = min };
    /// <summary>
    /// Start() runs on each access before _init is read.
    /// </summary>
    static GameController Gc { get { Start(); return GameController._init; } }

    [Fact]
    public void TimeDistanceIsInHoursEitherWayAndAcrossDaysAndYears()
    {
        var gc = Gc;
        // From 10:20 to 13:05 is 2 h 45 min, which is 2.75; the next line swaps the arguments and
        // gets the same value.
        Assert.Equal(2.75f, gc.ToGetTimeDistance(T(2023, 4, 10, 10, 20), T(2023, 4, 10, 13, 5)));
        Assert.Equal(2.75f, gc.ToGetTimeDistance(T(2023, 4, 10, 13, 5), T(2023, 4, 10, 10, 20)));
        // 1.5 hours to the first midnight, plus 24 for the whole day between, plus 1.25 hours
        // gives 26.75.
        Assert.Equal(26.75f, gc.ToGetTimeDistance(T(2023, 4, 10, 22, 30), T(2023, 4, 12, 1, 15)));
        Assert.Equal(2f, gc.ToGetTimeDistance(T(2023, 12, 31, 23), T(2024, 1, 1, 1)));
        Assert.Equal(AllEnum.EJudge.Balance, gc.ToGetBLaterA(T(2023, 4, 10, 13, 5), T(2023, 4, 10, 13, 5)));
    }

    [Fact]
    public void DayOfTheYearAndBackFollowLeapYears()
    {
        var gc = Gc;
        // 31 + 28 + 5 = 64 in a common year; the leap year adds one day, giving 65, so day 1 is
        // January 1.
        Assert.Equal(64, gc.ToGetDayNum(T(2023, 3, 5)));
        Assert.Equal(65, gc.ToGetDayNum(T(2024, 3, 5)));
        // 2000 divides by 400 and is leap; 1900 divides by 100 but not by 400, so it is not.
        Assert.True(gc.ToGetIsLeapYear(2000));
        Assert.False(gc.ToGetIsLeapYear(1900));
        Assert.Equal(T(2023, 3, 5), gc.ToGetDayByNum(2023, 64));
        Assert.Equal(T(2023, 12, 31), gc.ToGetDayByNum(2023, 365));
        // Day 366 of a common year rolls into the first day of the next year.
        Assert.Equal(T(2024, 1, 1), gc.ToGetDayByNum(2023, 366));
    }

    [Fact]
    public void TimePlusHoursRollsIntoTheNextDayAndYear()
    {
        var gc = Gc;
        Assert.Equal(T(2023, 4, 10, 12, 30), gc.ToCountTimePassOneTimeDistance(T(2023, 4, 10, 10, 30), 2f));
        Assert.Equal(T(2023, 4, 11, 2, 20), gc.ToCountTimePassOneTimeDistance(T(2023, 4, 10, 22, 50), 3.5f));
        // 720 hours is 30 days, so the last day of December at 22:00 moves to January 30 at 22:00.
        Assert.Equal(T(2024, 1, 30, 22), gc.ToCountTimePassOneTimeDistance(T(2023, 12, 31, 22), 720f));
    }

    [Fact]
    public void WeekendsAndTheHolidayTableAreRestDays()
    {
        var gc = Gc;
        gc._nowTime = T(2026, 12, 12);
        // The test reads _todayWeek only after ToGetShouldRecess runs, so the weekday is set by
        // that call.
        Assert.True(gc.ToGetShouldRecess(gc._nowTime));
        Assert.Equal(AllEnum.EWeek.Saturday, gc._todayWeek);
        gc._nowTime = T(2026, 12, 13);
        Assert.True(gc.ToGetShouldRecess(gc._nowTime));
        gc._nowTime = T(2026, 12, 14);
        Assert.False(gc.ToGetShouldRecess(gc._nowTime));
        Assert.Equal(AllEnum.EWeek.Monday, gc._todayWeek);
        // That day is a Monday, ten weeks before the Monday above, so the rest day must come from
        // the holiday table and not from the weekday.
        gc._nowTime = T(2026, 10, 5);
        Assert.True(gc.ToGetShouldRecess(gc._nowTime));
    }

    [Fact]
    public void DarkHoursFollowTheClockUnlessOverridden()
    {
        var gc = Gc;
        // Hours 6 and 20 are dark while 7 and 19 are light, so daylight spans hours 7 to 19.
        foreach (var (hour, dark) in new[] { (6, true), (7, false), (19, false), (20, true) })
        {
            gc._nowTime.hour = hour;
            Assert.Equal(dark, gc.ToTimeIsDark());
        }
        // The loop left the hour at 20, yet EJudge.False gives light; next, EJudge.True gives dark
        // at noon, so _nowIsNight overrides the clock.
        gc._nowIsNight = AllEnum.EJudge.False;
        Assert.False(gc.ToTimeIsDark());
        gc._nowIsNight = AllEnum.EJudge.True;
        gc._nowTime.hour = 12;
        Assert.True(gc.ToTimeIsDark());
    }
}
