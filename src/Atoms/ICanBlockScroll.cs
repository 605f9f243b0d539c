/*
 * Scroll flag; in PopoverAtom it adds overscroll containment and forces a backdrop.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICanBlockScroll
{
    bool BlockScroll { get; set; }
}
