/*
 * Optional virtual node that an atom holds as its end content.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasEndContent
{
    VNode? EndContent { get; set; }
}
