// Stand-in for ALBELOR.Def.TW.Base (the maker's Tailwind theme definitions): only the members src/ calls.
using System.Globalization;

namespace ALBELOR.Def.TW.Base;

public class TailwindTheme
{
    /// <summary>The spacing unit: Tailwind's 0.25rem by default.</summary>
    public CssLength Spacing { get; set; } = new(0.25m, "rem");
}

/// <summary>A CSS length: a number and its unit, e.g. 0.25rem.</summary>
public readonly struct CssLength
{
    public CssLength(decimal value, string unitName)
    {
        Value = value;
        UnitName = unitName;
    }

    public decimal Value { get; }
    public string UnitName { get; }

    public static CssLength operator *(decimal factor, CssLength length) => new(factor * length.Value, length.UnitName);

    /// <summary>E.g. "1.25rem".</summary>
    public override string ToString() => Value.ToString("0.#####", CultureInfo.InvariantCulture) + UnitName;
}
