/*
 * Six chip looks, including Dot, which the other variant sets lack.
 */
namespace ALBELOR.NUI.Atoms;

public enum ChipVariant
{
    Solid,

    Bordered,

    Light,

    Flat,

    Faded,

    Dot
}
