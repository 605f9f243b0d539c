/*
 * Optional description text of an atom and an optional style for it.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasDescriptionText
{
    string? DescriptionText { get; set; }
    Style? DescriptionTextStyle { get; set; }
}
