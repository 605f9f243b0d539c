/*
 * Nullable colour, unlike IHasColor, whose colour always has a value.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasOverrideColor
{
    Color? Color { get; set; }
}
