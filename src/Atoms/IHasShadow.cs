/*
 * Nullable shadow intensity; PopoverAtom adds no shadow style when it is null.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasShadow
{
    Intensity? Shadow { get; set; }
}
