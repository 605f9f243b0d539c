/*
 * Lists four intensity levels; None is zero and so the default.
 */
namespace ALBELOR.NUI.Atoms;

public enum Intensity
{
    None,

    Small,

    Medium,

    Large
}
