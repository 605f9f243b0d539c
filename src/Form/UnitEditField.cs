/*
 * Edits a measurement together with the unit it is shown in; concrete subclasses supply parsing
 * and unit names. DisplayUnit is an edit field of its own, and its original value is the default
 * unit. Both rendering and parsing read its current value.
 */
using ALBELOR.NUI.Atoms;
using ALBELOR.UI.React;
using ALBELOR.Units;

namespace ALBELOR.NUI.Form;

public abstract class UnitEditField<T, TUnit> : BaseEditField<T>
    where T : struct, IMeasurement<T, TUnit>
    where TUnit : struct, Enum, IConvertible
{
    public EditField<TUnit> DisplayUnit { get; }

    public UnitEditField(Func<T> getOriginal, TUnit defaultUnit, Func<T, ErroneousState>? getErroneousState = null)
        : base(getOriginal, null, getErroneousState)
    {
        DisplayUnit = new(() => defaultUnit, null);
        // The unit is read at parse time, not captured here, so after the user picks another unit,
        // typed text is read in that unit. Picking a unit only changes the display; the stored
        // measurement stays as it is.
        GetValueFromString = s => Parse(s, DisplayUnit.Value);
    }

    protected abstract T Parse(string input, TUnit unit);
    protected abstract string UnitLocalization(TUnit unit);
    /// <summary>
    /// Both renderings format the value in the current display unit; Render also offers one
    /// button per unit to pick the display unit, the picked one solid.
    /// </summary>
    public VNode Render(string? label, Style? style = null) => ALBELOR.UI.React.DOM.Div(
        ALBELOR.UI.React.DOM.Row(DOM.InputField(label, Value.ToString(DisplayUnit.Value), Apply, style, null, IsErroneous),
            ALBELOR.UI.React.DOM.Row(null, Enum.GetValues<TUnit>().Select(unit => (VNode)DOM.Button(UnitLocalization(unit),
                () => DisplayUnit.Value = unit, variant: unit.Equals(DisplayUnit.Value) ? ButtonVariant.Solid : ButtonVariant.Light)).ToArray()))
    );

    public VNode RenderWithoutUnit(string? label, Style? style = null) => ALBELOR.UI.React.DOM.Div(
        DOM.InputField(label, Value.ToString(DisplayUnit.Value), Apply, style, null, IsErroneous)
   );
}
