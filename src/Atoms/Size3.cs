namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Three-size scale option for components
/// </summary>
public enum Size3
{
    /// <summary>
    /// Declared first, so Medium is the default value of a Size3 field that is never set.
    /// </summary>
    Medium,

    Small,

    Large
}
