/*
 * Enumerates five menu styling variants; Solid is zero and so the default.
 */
namespace ALBELOR.NUI.Atoms;

public enum MenuVariant
{
    Solid,

    Flat,

    Bordered,

    Faded,

    Light
}
