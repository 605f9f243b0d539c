/*
 * Looks behind an open overlay; PopoverAtom uses Transparent when none is set.
 */
namespace ALBELOR.NUI.Atoms;

public enum Backdrop
{
    Transparent,

    Opaque,

    Blur
}
