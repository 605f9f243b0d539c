/*
 * Non-nullable Shade setting of an atom.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasShade
{
    Shade Shade { get; set; }
}
