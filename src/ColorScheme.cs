/*
 * Choice between the light and the dark colour scheme.
 */
namespace ALBELOR.NUI;

public enum ColorScheme
{
    Light,

    Dark
}
