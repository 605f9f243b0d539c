/*
 * Edits a TimeOnly through an input that sets Value directly, so no string parser is given;
 * seconds are hidden by default.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

public class TimeEditField : BaseEditField<TimeOnly>
{
    public TimeEditField(Func<TimeOnly> getOriginal, Func<TimeOnly, ErroneousState>? getErroneousState = null)
        : base(getOriginal, null, getErroneousState) { }

    public VNode Render(string? label, Style? style = null, TimeOnly? min = null, TimeOnly? max = null, bool showSeconds = false)
        => DOM.TimeInput(label, Value, (d) => Value = d, style, IsErroneous, min, max, showSeconds);
}
