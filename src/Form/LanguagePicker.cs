using ALBELOR.NUI.Atoms;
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

    /// <summary>
    /// Starts on the first of the possible languages.
    /// </summary>
    public LanguagePicker(params Languages[] possibleLanguages)
    {
        PossibleLanguages = possibleLanguages;
        Language = possibleLanguages.FirstOrDefault();
    }

    /// <summary>
    /// One button per possible language; the picked one is solid, the others light.
    /// </summary>
    public VNode Render() => ALBELOR.UI.React.DOM.Row(null, PossibleLanguages.Select(language => (VNode)DOM.Button(
        language.ToString(), () => Pick(language), variant: language == Language ? ButtonVariant.Solid : ButtonVariant.Light)).ToArray());

    private void Pick(Languages language)
    {
        Language = language;
        OnLanguageChange?.Invoke(language);
    }

    public Action<Languages>? OnLanguageChange { get; set; }
}
