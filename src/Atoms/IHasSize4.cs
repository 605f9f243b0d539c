/*
 * Size from the Size4 set, unlike IHasSize3, which uses Size3.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasSize4
{
    Size4 Size { get; set; }
}
