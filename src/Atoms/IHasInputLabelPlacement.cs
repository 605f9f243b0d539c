/*
 * Nullable label placement, one of the four InputLabelPlacement values.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasInputLabelPlacement
{
    InputLabelPlacement? LabelPlacement { get; set; }
}
