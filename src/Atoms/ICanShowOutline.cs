/*
 * Flag telling whether an atom shows its outline.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICanShowOutline
{
    bool ShowOutline { get; set; }
}
