namespace ALBELOR.NUI.Form;

using static DOM;
using ALBELOR.UI.React;

public class ColorEditField : BaseEditField<string>
{
    public ColorEditField(System.Func<string> getOriginal, System.Func<string, ErroneousState>? getErroneousState = null) 
        : base(getOriginal, null, getErroneousState) 
    { }

    /// <summary>
    /// The input writes the typed text straight to Value, as there is no parser.
    /// </summary>
    public VNode Render(String label, Style? style = null) => InputField(label, Value, v => Value = v, style, null, IsErroneous);
}
