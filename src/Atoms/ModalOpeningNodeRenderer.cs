/*
 * Builds a modal's opening node as a VNode, given a callback that sets the modal's content.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public delegate VNode ModalOpeningNodeRenderer(Action<IModalContentProvider> setContent);
