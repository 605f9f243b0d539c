/*
 * Nullable popper placement; PopoverAtom falls back to Bottom when it is null.
 */
using ALBELOR.NUI.Components;

namespace ALBELOR.NUI.Atoms;

public interface IHasPopperPlacement
{
    PopperComponent.Placement? Placement { get; set; }
}
