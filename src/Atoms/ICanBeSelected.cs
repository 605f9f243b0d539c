/*
 * Whether an atom can be selected at all, and whether it currently is.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICanBeSelected
{
    bool IsSelectable { get; set; }
    bool IsSelected { get; set; }
}
