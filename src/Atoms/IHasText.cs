/*
 * Optional text of an atom and an optional style for it.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasText
{
    string? Text { get; set; }
    Style? TextStyle { get; set; }
}
