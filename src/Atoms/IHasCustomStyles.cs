/*
 * Optional style-slot overrides; PopoverAtom merges them over its defaults with &.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasCustomStyles<TStyles>
{
    TStyles? CustomStyles { get; set; }
}
