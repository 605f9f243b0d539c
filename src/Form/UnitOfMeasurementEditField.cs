/*
 * Binds the generic unit edit field to altitude, weight and height. Each class passes parsing to
 * its measurement type's Parse and names units through UnitTranslations. The base supplies the
 * current display unit, so typed text is always read in the unit shown beside it.
 */
using ALBELOR.UI.React;
using ALBELOR.Units;

namespace ALBELOR.NUI.Form;

public class AltitudeEditField : UnitEditField<Altitude, AltitudeUnit>
{
    public AltitudeEditField(Func<Altitude> getOriginal, AltitudeUnit defaultUnit, Func<Altitude, ErroneousState>? getErroneousState = null)
        : base(getOriginal, defaultUnit, getErroneousState) { }

    /// <summary>
    /// Receives DisplayUnit.Value from the base parser, not the default unit given at construction.
    /// </summary>
    protected override Altitude Parse(string input, AltitudeUnit unit) => Altitude.Parse(input, unit);
    protected override string UnitLocalization(AltitudeUnit unit) => UnitTranslations.T(unit);
}

public class WeightEditField : UnitEditField<Weight, WeightUnit>
{
    public WeightEditField(Func<Weight> getOriginal, WeightUnit defaultUnit, Func<Weight, ErroneousState>? getErroneousState = null)
        : base(getOriginal, defaultUnit, getErroneousState) { }

    protected override Weight Parse(string input, WeightUnit unit) => Weight.Parse(input, unit);
    protected override string UnitLocalization(WeightUnit unit) => UnitTranslations.T(unit);
}

public class HeightEditField : UnitEditField<Height, HeightUnit>
{
    public HeightEditField(Func<Height> getOriginal, HeightUnit defaultUnit, Func<Height, ErroneousState>? getErroneousState = null)
        : base(getOriginal, defaultUnit, getErroneousState) { }

    protected override Height Parse(string input, HeightUnit unit) => Height.Parse(input, unit);
    protected override string UnitLocalization(HeightUnit unit) => UnitTranslations.T(unit);
}
