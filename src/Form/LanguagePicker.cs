using ALBELOR.Sys;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

/// <summary>
/// Holds the language that localizable fields read and write.
/// </summary>
public class LanguagePicker
{
    private readonly Languages[] PossibleLanguages;
    public Languages Language { get; private set; }
    public VNode Render() => null;
    public Action<Languages>? OnLanguageChange { get; set; }
}
