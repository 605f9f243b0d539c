/*
 * Size from the Size3 set; PopoverAtom picks text size and radius with it.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasSize3
{
    Size3 Size { get; set; }
}
