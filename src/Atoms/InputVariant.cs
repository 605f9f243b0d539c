/*
 * Enumerates four input styling variants: flat, bordered, underlined and faded.
 */
namespace ALBELOR.NUI.Atoms;

public enum InputVariant
{
    Flat,

    Bordered,

    Underlined,

    Faded
}
