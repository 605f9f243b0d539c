/*
 * Six button looks; IHasButtonVariant holds one, nullable when not set.
 */
namespace ALBELOR.NUI.Atoms;

public enum ButtonVariant
{
    Solid,

    Flat,

    Bordered,

    Ghost,

    Faded,

    Light
}
