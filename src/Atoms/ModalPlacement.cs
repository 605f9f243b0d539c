/*
 * Six modal placements; Auto is first, so it is the default value.
 */
namespace ALBELOR.NUI.Atoms;

public enum ModalPlacement
{
    Auto,

    Center,

    Top,

    TopCenter,

    Bottom,

    BottomCenter
}
