/*
 * Theme colours; PopoverAtom gives Default the content background and others a solid look.
 */
namespace ALBELOR.NUI.Atoms;

public enum Color
{
    Default,

    Primary,

    Secondary,

    Success,

    Attention,

    Danger
}
