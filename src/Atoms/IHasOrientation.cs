/*
 * Non-nullable Orientation setting of an atom.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasOrientation
{
    Orientation Orientation { get; set; }
}
