/*
 * Edits a LocalDateTime through an input whose callback sets Value directly, so no string parser
 * is given to the base; min and max bound the input.
 */
using ALBELOR.Sys;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

public class LocalDateTimeEditField : BaseEditField<LocalDateTime>
{
    public LocalDateTimeEditField(Func<LocalDateTime> getOriginal, Func<LocalDateTime, ErroneousState>? getErroneousState = null)
        : base(getOriginal, null, getErroneousState) { }

    public VNode Render(string? label, Style? style = null, LocalDateTime? min = null, LocalDateTime? max = null)
        => DOM.LocalDateTimeInput(label, Value, (d) => Value = d, style, IsErroneous, min, max);
}
