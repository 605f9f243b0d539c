namespace ALBELOR.NUI;

public static class Tools
{
    /// <summary>
    /// The position of a day in a week that starts on firstDayOfWeek, and the days per week; a
    /// Thursday in a week starting on Monday gives (3, 7).
    /// </summary>
    public static (int index, int daysInWeek) GetDayIndexInWeek(DayOfWeek day, DayOfWeek firstDayOfWeek)
    {
        const int daysInWeek = 7;
        return (((int)day - (int)firstDayOfWeek + daysInWeek) % daysInWeek, daysInWeek);
    }
}
