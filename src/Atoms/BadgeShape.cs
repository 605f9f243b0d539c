/*
 * Badge shapes: a regular badge, a one-character badge, or a dot.
 */
namespace ALBELOR.NUI.Atoms;

public enum BadgeShape
{
    Regular,

    OneChar,

    Dot
}
