/*
 * Nullable badge look, one of the three BadgeVariant values.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasBadgeVariant
{
    BadgeVariant? Variant { get; set; }
}
