/*
 * Optional virtual node that an atom holds as its top content.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasTopContent
{
    VNode? TopContent { get; set; }
}
