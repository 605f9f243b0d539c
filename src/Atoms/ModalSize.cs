/*
 * Ten modal sizes from ExtraSmall to Full; ExtraSmall is the default value.
 */
namespace ALBELOR.NUI.Atoms;

public enum ModalSize
{
    ExtraSmall,

    Small,

    Medium,

    Large,

    ExtraLarge,

    ExtraLarge2,

    ExtraLarge3,

    ExtraLarge4,

    ExtraLarge5,

    Full
}
