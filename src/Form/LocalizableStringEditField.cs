/*
 * Edits one language of a LocalizableString at a time: the shared LanguagePicker chooses which
 * language's text is shown, compared with the original and written.
 */
using ALBELOR.Sys;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

public class LocalizableStringEditField : EditField<LocalizableString>
{
    private readonly LanguagePicker EditLanguage;

    protected override string? ValueString => Value.GetValue(EditLanguage.Language);
    protected override string? OriginalString => GetOriginal().GetValue(EditLanguage.Language);

    public LocalizableStringEditField(Func<LocalizableString> getOriginal, LanguagePicker editLanguage, Func<LocalizableString, ErroneousState>? getErroneousState = null)
        : base(getOriginal, null, getErroneousState) => EditLanguage = editLanguage;

    /// <summary>
    /// Empty input stores null for that language, not an empty string.
    /// </summary>
    protected override void Apply(string? s) => Value = Value.SetValue(EditLanguage.Language, string.IsNullOrEmpty(s) ? null : s);
}
