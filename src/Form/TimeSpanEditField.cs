/*
 * Edit field for a TimeSpan, with base behaviour and no string parser.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Form;

public class TimeSpanEditField : BaseEditField<TimeSpan>
{
    public TimeSpanEditField(Func<TimeSpan> getOriginal, Func<TimeSpan, ErroneousState>? getErroneousState = null)
        : base(getOriginal, null, getErroneousState) { }
}
