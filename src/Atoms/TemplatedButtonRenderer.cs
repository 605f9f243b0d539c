/*
 * Turns a ButtonAtom template into a VNode for custom button output.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public delegate VNode TemplatedButtonRenderer(ButtonAtom template);
