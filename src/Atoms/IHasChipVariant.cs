/*
 * Nullable chip look, one of the six ChipVariant values.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasChipVariant
{
    ChipVariant? Variant { get; set; }
}
