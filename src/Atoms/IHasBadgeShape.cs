/*
 * Non-nullable badge shape: regular, one character, or dot.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasBadgeShape
{
    BadgeShape Shape { get; set; }
}
