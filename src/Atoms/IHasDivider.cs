/*
 * Flag telling whether an atom shows a divider.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasDivider
{
    bool ShowDivider { get; set; }
}
