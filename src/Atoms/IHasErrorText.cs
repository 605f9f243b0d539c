/*
 * Optional error text of an atom and an optional style for it.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasErrorText
{
    string? ErrorText { get; set; }
    Style? ErrorTextStyle { get; set; }
}
