/*
 * Non-nullable ScrollBehavior setting of an atom.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasScrollBehavior
{
    ScrollBehavior ScrollBehavior { get; set; }
}
