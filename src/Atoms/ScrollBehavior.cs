/*
 * Three scroll behaviors; Normal is zero and so the default value.
 */
namespace ALBELOR.NUI.Atoms;

public enum ScrollBehavior
{
    Normal,

    Inside,

    Outside
}
