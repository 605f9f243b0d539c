/*
 * Nullable menu look, given as a MenuVariant value.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasMenuVariant
{
    MenuVariant? Variant { get; set; }
}
