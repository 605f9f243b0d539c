/*
 * Builds popover content as a VNode, given a close callback it can invoke.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public delegate VNode PopoverContentRenderer(Action close);
