/*
 * Nullable button look, one of the six ButtonVariant values.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasButtonVariant
{
    ButtonVariant? Variant { get; set; }
}
