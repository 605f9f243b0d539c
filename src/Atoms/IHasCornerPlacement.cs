/*
 * Nullable corner placement, taken from the four CornerPlacement values.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasCornerPlacement
{
    CornerPlacement? Placement { get; set; }
}
