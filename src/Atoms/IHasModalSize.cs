/*
 * Nullable ModalSize setting, held by atoms that size a modal.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasModalSize
{
    ModalSize? Size { get; set; }
}
