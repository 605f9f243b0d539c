/*
 * Nullable input look, given as an InputVariant value.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasInputVariant
{
    InputVariant? Variant { get; set; }
}
