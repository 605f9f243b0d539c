/*
 * The four corners, listed clockwise from top right, for corner placement.
 */
namespace ALBELOR.NUI.Atoms;

public enum CornerPlacement
{
    TopRight,

    BottomRight,

    BottomLeft,

    TopLeft
}
