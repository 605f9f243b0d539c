using System.Globalization;
using ALBELOR.UI.Common;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

public class PriceEditField : BaseEditField<decimal>
{
    /// <summary>
    /// Input is read in the current culture, the way Render writes the value.
    /// </summary>
    public PriceEditField(Func<decimal> getOriginal, Func<decimal, ErroneousState>? getErroneousState = null)
        : base(getOriginal, s => decimal.Parse(s, NumberStyles.Number, CultureInfo.CurrentCulture), getErroneousState) { }

    /// <summary>
    /// Shows the value with two decimals by default, for example 3.5 becomes "3.50" under N2.
    /// </summary>
    public VNode Render(string? label, Style? style = null, string format = "N2")
        => DOM.InputField(label, Value.ToString(format), Apply, style, null, IsErroneous);
}
