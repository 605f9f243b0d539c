/*
 * Optional label text of an atom and an optional style for it.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IHasLabel
{
    string? Label { get; set; }
    Style? LabelStyle { get; set; }
}
