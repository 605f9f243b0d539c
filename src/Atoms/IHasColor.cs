/*
 * Non-nullable atom colour, unlike IHasOverrideColor, whose colour may be null.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasColor
{
    Color Color { get; set; }
}
