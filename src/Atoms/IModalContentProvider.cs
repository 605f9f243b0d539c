/*
 * Builds a modal's content, handing it a callback that closes the modal.
 */
namespace ALBELOR.NUI.Atoms;

public interface IModalContentProvider
{
    ModalContent GetModalContent(Action closeModal);
}
