/*
 * Nullable radius; PopoverAtom passes it, with its size, to the radius helper.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasRadius
{
    Radius? Radius { get; set; }
}
