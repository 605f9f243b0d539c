/*
 * Flag telling whether an atom's value has to be filled in.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICanBeRequired
{
    bool IsRequired { get; set; }
}
