/*
 * Where an input's label sits: inside, outside, outside left, or outside top.
 */
namespace ALBELOR.NUI.Atoms;

public enum InputLabelPlacement
{
    Inside,

    Outside,

    OutsideLeft,

    OutsideTop
}
