/*
 * Nullable alert look, one of the four AlertVariant values, set per atom.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasAlertVariant
{
    AlertVariant? Variant { get; set; }
}
