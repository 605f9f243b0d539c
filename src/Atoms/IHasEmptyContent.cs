/*
 * Optional virtual node that an atom holds as its empty content.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasEmptyContent
{
    VNode? EmptyContent { get; set; }
}
