/*
 * Flag telling whether an atom is in an error state.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasError
{
    bool HasError { get; set; }
}
