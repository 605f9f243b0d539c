/*
 * Builds a popover's opening node as a VNode, given an open callback it can invoke.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public delegate VNode PopoverOpeningNodeRenderer(Action open);
