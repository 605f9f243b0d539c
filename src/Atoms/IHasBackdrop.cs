/*
 * Nullable backdrop look; PopoverAtom treats null as Transparent.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasBackdrop
{
    Backdrop? Backdrop { get; set; }
}
