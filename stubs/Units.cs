// Stand-in for ALBELOR.Units (the maker's units-of-measurement library): only the members src/ calls.
using System.Globalization;

namespace ALBELOR.Units;

public interface IMeasurement<TSelf, TUnit>
{
    string ToString(TUnit unit);
}

public enum AltitudeUnit { Meters, Feet }

public enum WeightUnit { Kilograms, Pounds, Grams }

public enum HeightUnit { Centimeters, Meters, Inches, Feet }

/// <summary>An altitude, stored in metres.</summary>
public readonly struct Altitude : IMeasurement<Altitude, AltitudeUnit>
{
    private readonly decimal Meters;
    private Altitude(decimal meters) => Meters = meters;

    public static Altitude From(decimal value, AltitudeUnit unit) => new(value * Factor(unit));
    public decimal In(AltitudeUnit unit) => Meters / Factor(unit);
    public static Altitude Parse(string text, AltitudeUnit unit)
    {
        var (value, u) = UnitText.Parse(text, unit, Symbol);
        return From(value, u);
    }
    public string ToString(AltitudeUnit unit) => UnitText.Format(In(unit), Symbol(unit));

    private static decimal Factor(AltitudeUnit unit) => unit switch
    {
        AltitudeUnit.Meters => 1m,
        AltitudeUnit.Feet => 0.3048m,
        _ => throw new ArgumentOutOfRangeException(nameof(unit))
    };

    private static string Symbol(AltitudeUnit unit) => unit switch
    {
        AltitudeUnit.Meters => "m",
        AltitudeUnit.Feet => "ft",
        _ => throw new ArgumentOutOfRangeException(nameof(unit))
    };
}

/// <summary>A weight (mass), stored in kilograms.</summary>
public readonly struct Weight : IMeasurement<Weight, WeightUnit>
{
    private readonly decimal Kilograms;
    private Weight(decimal kilograms) => Kilograms = kilograms;

    public static Weight From(decimal value, WeightUnit unit) => new(value * Factor(unit));
    public decimal In(WeightUnit unit) => Kilograms / Factor(unit);
    public static Weight Parse(string text, WeightUnit unit)
    {
        var (value, u) = UnitText.Parse(text, unit, Symbol);
        return From(value, u);
    }
    public string ToString(WeightUnit unit) => UnitText.Format(In(unit), Symbol(unit));

    private static decimal Factor(WeightUnit unit) => unit switch
    {
        WeightUnit.Kilograms => 1m,
        WeightUnit.Pounds => 0.45359237m,
        WeightUnit.Grams => 0.001m,
        _ => throw new ArgumentOutOfRangeException(nameof(unit))
    };

    private static string Symbol(WeightUnit unit) => unit switch
    {
        WeightUnit.Kilograms => "kg",
        WeightUnit.Pounds => "lb",
        WeightUnit.Grams => "g",
        _ => throw new ArgumentOutOfRangeException(nameof(unit))
    };
}

/// <summary>A height (length), stored in metres.</summary>
public readonly struct Height : IMeasurement<Height, HeightUnit>
{
    private readonly decimal Meters;
    private Height(decimal meters) => Meters = meters;

    public static Height From(decimal value, HeightUnit unit) => new(value * Factor(unit));
    public decimal In(HeightUnit unit) => Meters / Factor(unit);
    public static Height Parse(string text, HeightUnit unit)
    {
        var (value, u) = UnitText.Parse(text, unit, Symbol);
        return From(value, u);
    }
    public string ToString(HeightUnit unit) => UnitText.Format(In(unit), Symbol(unit));

    private static decimal Factor(HeightUnit unit) => unit switch
    {
        HeightUnit.Centimeters => 0.01m,
        HeightUnit.Meters => 1m,
        HeightUnit.Inches => 0.0254m,
        HeightUnit.Feet => 0.3048m,
        _ => throw new ArgumentOutOfRangeException(nameof(unit))
    };

    private static string Symbol(HeightUnit unit) => unit switch
    {
        HeightUnit.Centimeters => "cm",
        HeightUnit.Meters => "m",
        HeightUnit.Inches => "in",
        HeightUnit.Feet => "ft",
        _ => throw new ArgumentOutOfRangeException(nameof(unit))
    };
}

/// <summary>English names of the units: the names of their members.</summary>
public static class UnitTranslations
{
    public static string T(AltitudeUnit unit) => unit.ToString();
    public static string T(WeightUnit unit) => unit.ToString();
    public static string T(HeightUnit unit) => unit.ToString();
}

internal static class UnitText
{
    /// <summary>The number in the current culture with up to two decimals, a space and the symbol.</summary>
    public static string Format(decimal value, string symbol)
        => value.ToString("0.##", CultureInfo.CurrentCulture) + " " + symbol;

    /// <summary>
    /// A number in the current culture, optionally followed by the symbol of a unit of that kind
    /// (then that unit is used, else the given one).
    /// </summary>
    public static (decimal Value, TUnit Unit) Parse<TUnit>(string text, TUnit unit, Func<TUnit, string> symbol)
        where TUnit : struct, Enum
    {
        ArgumentNullException.ThrowIfNull(text);
        var s = text.Trim();
        foreach (var u in Enum.GetValues<TUnit>().OrderByDescending(u => symbol(u).Length))
        {
            if (s.EndsWith(symbol(u), StringComparison.OrdinalIgnoreCase))
            {
                s = s[..^symbol(u).Length].TrimEnd();
                unit = u;
                break;
            }
        }
        return (decimal.Parse(s, NumberStyles.Number, CultureInfo.CurrentCulture), unit);
    }
}
