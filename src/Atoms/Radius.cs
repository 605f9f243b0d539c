/*
 * Five radius levels; None is first and therefore the default value.
 */
namespace ALBELOR.NUI.Atoms;

public enum Radius
{
    None,

    Small,

    Medium,

    Large,

    Full
}
