/*
 * Holds a theme's base color string and its ten shade strings.
 */
namespace ALBELOR.NUI.ThemeWrappers;

public record ThemeColorGradient(string Base, string _50, string _100, string _200, string _300, string _400, string _500, string _600, string _700, string _800, string _900);
