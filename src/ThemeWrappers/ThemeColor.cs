/*
 * Theme color record that adds a foreground color string to a gradient, forwarding the remaining
 * values positionally.
 */
namespace ALBELOR.NUI.ThemeWrappers;

public record ThemeColor(string Base, string Foreground, string _50, string _100, string _200, string _300, string _400, string _500, string _600, string _700, string _800, string _900) : ThemeColorGradient(Base, _50, _100, _200, _300, _400, _500, _600, _700, _800, _900);
