namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Four-size scale option for components
/// </summary>
public enum Size4
{
    /// <summary>
    /// Declared first, so Tiny is the default; Medium comes next and Small after it, so the
    /// declared order does not run from small to large.
    /// </summary>
    Tiny,

    Medium,

    Small,

    Large
}
