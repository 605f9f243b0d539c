/*
 * A text input built on BaseInputAtom. It stores Value and SetValue, reports whether a value and a
 * placeholder exist, clears by passing null, and renders a plain DOM input inside the base's
 * InternalGetNode wrapper.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class InputAtom : BaseInputAtom
{
    public InputAtom(
        string label,
        string value,
        Action<string> setValue,
        string placeholder = null,
        Color color = Color.Default,
        Size3 size = Size3.Medium,
        InputVariant? variant = null,
        InputLabelPlacement? labelPlacement = null,
        bool isReadonly = false,
        bool isDisabled = false,
        bool isRequired = false,
        bool hasError = false)
        : base(label, color, size, variant, labelPlacement, isReadonly, isDisabled, isRequired, hasError)
    {
        Value = value;
        SetValue = setValue;
        Placeholder = placeholder;
    }

    public string Value { get; set; }

    public Action<string> SetValue { get; set; }

    public string Placeholder { get; set; }

    protected override bool HasValue => !string.IsNullOrEmpty(Value);

    /// <summary>
    /// A placeholder of only spaces still renders but counts as absent here.
    /// </summary>
    protected override bool HasPlaceholder => !string.IsNullOrWhiteSpace(Placeholder);

    protected override void ClearContent()
    {
        SetValue(null);
    }

    protected override VNode GetNode()
    {
        return InternalGetNode(RenderInput);
    }

    private VNode RenderInput(Style styles)
    {
        // Disabled or read-only inputs get no change handler, so edits never reach SetValue. An
        // empty placeholder is replaced by a single space.
        return DOM.Input(
            value: Value,
            onChange: IsDisabled || IsReadonly ? null : SetValue,
            style: styles).WithPlaceholder(string.IsNullOrEmpty(Placeholder) ? " " : Placeholder);
    }
}
