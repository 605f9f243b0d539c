/*
 * Describes a modal's body, header and footer nodes. The adapter exposes a function that takes a
 * close-modal callback as an IModalContentProvider, and the extra constructor builds the header
 * from a title string.
 */
namespace ALBELOR.NUI.Atoms;

public class FuncModalContentAdapter(
    Func<Action, ModalContent> getModalContent) : IModalContentProvider
{
    public ModalContent GetModalContent(Action closeModal) => getModalContent(closeModal);
}

public record struct ModalContent(
    IEnumerable<VNode> BodyChildren,
    IEnumerable<VNode>? HeaderChildren = null,
    IEnumerable<VNode>? FooterChildren = null)
{
    public ModalContent(
        IEnumerable<VNode> bodyChildren,
        string title,
        IEnumerable<VNode>? footerChildren = null)
        : this(bodyChildren, [DOM.Text(title, Styles.TextLg & Styles.FontSemiBold)], footerChildren) { }
}
