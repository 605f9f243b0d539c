/*
 * Non-nullable shape of the content a badge is attached to.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasBadgeChildShape
{
    BadgeChildShape ChildShape { get; set; }
}
