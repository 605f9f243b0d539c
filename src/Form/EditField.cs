/*
 * Generic text-backed edit field: the input shows the value's ToString text and sends typed text
 * through Apply, which parses it with the supplied converter, so a parser is required unless the
 * input is empty.
 */
using ALBELOR.UI.React;
using ALBELOR.NUI.Atoms;

namespace ALBELOR.NUI.Form;

public class EditField<T> : BaseEditField<T>
{
    public EditField(Func<T> getOriginal, Func<string, T>? getValueFromString = null, Func<T, ErroneousState>? getErroneousState = null)
        : base (getOriginal, getValueFromString, getErroneousState)
    { }

    protected virtual string? ValueString => Value?.ToString();

    protected virtual string? OriginalString => GetOriginal()?.ToString();

    public VNode Render(string label, Style? style = null) =>
        DOM.InputField(label, ValueString, Apply, style, null, IsErroneous);

    public VNode RenderWithOldValue(string label, Style? style = null) =>
        DOM.InputField(label, ValueString, Apply, style, null, IsErroneous);
}
