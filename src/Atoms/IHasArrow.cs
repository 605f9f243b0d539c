/*
 * Arrow flag; PopoverAtom draws its arrow element only when this is set.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasArrow
{
    bool ShowArrow { get; set; }
}
