/*
 * Nullable ModalPlacement setting, held by atoms that place a modal.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasModalPlacement
{
    ModalPlacement? Placement { get; set; }
}
