/*
 * Optional virtual node that an atom holds as its bottom content.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasBottomContent
{
    VNode? BottomContent { get; set; }
}
