/*
 * Base atom contract: its rendered virtual node and an optional wrapper style.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IAtom
{
    VNode Node { get; }
    Style? WrapperStyle { get; set; }
}
