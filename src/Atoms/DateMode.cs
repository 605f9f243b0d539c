namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Flags, so a date input can edit the date, the time or both.
/// </summary>
[Flags]
public enum DateMode
{
    Date = 1,

    Time = 2
}
