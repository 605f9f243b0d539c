/*
 * Three badge looks, fewer than the alert and button variant sets.
 */
namespace ALBELOR.NUI.Atoms;

public enum BadgeVariant
{
    Solid,

    Flat,

    Faded
}
