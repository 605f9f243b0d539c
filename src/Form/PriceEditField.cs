using ALBELOR.UI.Common;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

public class PriceEditField : BaseEditField<decimal>
{
    /// <summary>
    /// Shows the value with two decimals by default, for example 3.5 becomes "3.50" under N2.
    /// </summary>
    public VNode Render(string? label, Style? style = null, string format = "N2")
        => DOM.InputField(label, Value.ToString(format), Apply, style, null, IsErroneous);
}
