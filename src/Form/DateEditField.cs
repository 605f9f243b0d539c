/*
 * Edit field for a DateOnly shown as a date input that writes Value directly, so no parser is
 * needed; optional min and max bounds pass through to the input.
 */
namespace ALBELOR.NUI.Form;

using static DOM;
using ALBELOR.UI.React;
using System;

public class DateEditField : BaseEditField<DateOnly>
{
    public DateEditField(Func<DateOnly> getOriginal, Func<DateOnly, ErroneousState>? getErroneousState = null)
    : base(getOriginal, null, getErroneousState)
    { }

    public VNode Render(string label, Style? style = null, DateOnly? min = null, DateOnly? max = null) =>
        DateInput(
            label,
            Value,
            d => Value = d,
            style,
            IsErroneous,
            min,
            max);
}
