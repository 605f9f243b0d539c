/*
 * Edit field for a boolean shown as a checkbox; it has no string parser, and the checkbox callback
 * writes Value directly, so each click raises the change events.
 */
namespace ALBELOR.NUI.Form;

using static DOM;
using ALBELOR.NUI.Atoms;
using ALBELOR.UI.React;
using System;

public class BoolEditField : BaseEditField<bool>
{
    public BoolEditField(System.Func<bool> getOriginal, System.Func<bool, ErroneousState>? getErroneousState = null) 
        : base(getOriginal, null, getErroneousState) { }

    public void Toggle() => Value = !Value;

    public VNode Render(String label, Style? style = null) =>
        Checkbox(
            label,
            Value,
            b => Value = b,
            Color.Default,
            Size3.Medium,
            false,
            IsErroneous,
            false)
        .AndWrapperStyle(style);
}
