/*
 * Four alert looks; IHasAlertVariant holds one as a nullable value.
 */
namespace ALBELOR.NUI.Atoms;

public enum AlertVariant
{
    Solid,

    Flat,

    Bordered,

    Faded
}
