/*
 * Menu atom with an optional parent that exposes effective colour, variant and styles.
 */
namespace ALBELOR.NUI.Atoms;

public interface IMenuChild : IAtom
{
    IMenuParent? Parent { get; set; }
}
