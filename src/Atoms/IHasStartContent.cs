/*
 * Optional virtual node that an atom holds as its start content.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasStartContent
{
    VNode? StartContent { get; set; }
}
