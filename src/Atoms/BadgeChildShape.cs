/*
 * Shape of what a badge is attached to: a rectangle or a circle.
 */
namespace ALBELOR.NUI.Atoms;

public enum BadgeChildShape
{
    Rectangle,

    Circle
}
