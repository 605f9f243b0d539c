/*
 * Immutable validation result pairing an error flag with optional localized text, plus factory
 * checks that each return either a failing result with a message or a passing one without text.
 * Numeric checks route int, decimal, float and double overloads into generic helpers compared
 * against a typed zero or one.
 */
using ALBELOR.Sys;

using T = ALBELOR.Sys.Translations.NUI;

namespace ALBELOR.NUI.Form;

public record ErroneousState
{
    public ErroneousState(bool erroneous) : this(erroneous, null) { }

    public ErroneousState(bool erroneous, string? errorText)
    {
        IsErroneous = erroneous;
        ErrorText = errorText;
    }

    public bool IsErroneous { get; init; }

    public string? ErrorText { get; init; }

    /// <summary>
    /// True and False build a new instance on every read, without text.
    /// </summary>
    public static ErroneousState True => new(true);

    public static ErroneousState False => new(false);

    public static ErroneousState NotZeroOrNegativeTimeSpan(TimeSpan time)
        => time <= TimeSpan.Zero ? new(true, T.NoZeroOrNegativeTimeSpan) : new(false);

    /// <summary>
    /// Only emptiness and the presence of an at-sign are checked: "a@" passes, "ab" fails.
    /// </summary>
    public static ErroneousState NoInvalidEmail(string? mail)
        => string.IsNullOrEmpty(mail) 
        || !mail.Contains('@') ? new(true, T.InvalidEmail) : new(false);

    /// <summary>
    /// Null counts as length 0; with max 3, "abcd" fails and the localized template gets 3 filled
    /// in.
    /// </summary>
    public static ErroneousState NotMoreThanXCharacters(string? s, int max)
        => (s?.Length ?? 0) > max 
        ? new(true, string.Format(T.NotMoreThanXCharacters.ToString()!, max)) 
        : new(false);

    /// <summary>
    /// The localizable text is converted and trimmed before the whitespace check; null stays null
    /// and fails.
    /// </summary>
    public static ErroneousState NoWhiteSpaceString(LocalizableString? s) => NoWhiteSpaceString(s?.ToString()?.Trim());

    public static ErroneousState NoWhiteSpaceString(string? s)
        => string.IsNullOrWhiteSpace(s) 
        ? new(true, T.NoWhiteSpaceString) 
        : new(false);

    /// <summary>
    /// Today counts as valid; only dates after the local current date fail.
    /// </summary>
    public static ErroneousState DateInPast(DateOnly date)
        => date > DateOnly.FromDateTime(DateTime.Today) 
        ? new(true, T.DateInPast) 
        : new(false);

    /// <summary>
    /// Today counts as valid; only dates before it fail.
    /// </summary>
    public static ErroneousState DateInFuture(DateOnly date)
        => date < DateOnly.FromDateTime(DateTime.Today) 
        ? new(true, T.DateInFuture) 
        : new(false);

    public static ErroneousState NoNegativeNumber(int number) => NoNegativeNumber(number, 0);
    public static ErroneousState NoNegativeNumber(decimal number) => NoNegativeNumber(number, 0m);
    public static ErroneousState NoNegativeNumber(float number) => NoNegativeNumber(number, 0f);
    public static ErroneousState NoNegativeNumber(double number) => NoNegativeNumber(number, 0.0);
    /// <summary>
    /// CompareTo against the supplied zero keeps each numeric type in its own arithmetic: -0.5m
    /// fails and 0m passes.
    /// </summary>
    private static ErroneousState NoNegativeNumber<TNumber>(TNumber number, TNumber zero) where TNumber : IComparable<TNumber>
        => number.CompareTo(zero) < 0
        ? new(true, T.NoNegativeNumber)
        : new(false);
    
    public static ErroneousState NoLowerOrEqual0Number(int number) => NoLowerOrEqual0Number(number, 0);
    public static ErroneousState NoLowerOrEqual0Number(decimal number) => NoLowerOrEqual0Number(number, 0m);
    public static ErroneousState NoLowerOrEqual0Number(float number) => NoLowerOrEqual0Number(number, 0f);
    public static ErroneousState NoLowerOrEqual0Number(double number) => NoLowerOrEqual0Number(number, 0.0);
    /// <summary>
    /// Zero itself fails here, unlike NoNegativeNumber: 0 fails, 0.1 passes.
    /// </summary>
    private static ErroneousState NoLowerOrEqual0Number<TNumber>(TNumber number, TNumber zero) where TNumber : IComparable<TNumber>
        => number.CompareTo(zero) <= 0
        ? new(true, T.NoLowerOrEqual0Number)
        : new(false);

    public static ErroneousState NoLower1Number(int number) => NoLower1Number(number, 1);
    public static ErroneousState NoLower1Number(decimal number) => NoLower1Number(number, 1m);
    public static ErroneousState NoLower1Number(float number) => NoLower1Number(number, 1f);
    public static ErroneousState NoLower1Number(double number) => NoLower1Number(number, 1.0);
    /// <summary>
    /// With one as the bound, 0.5 fails and 1 passes.
    /// </summary>
    private static ErroneousState NoLower1Number<TNumber>(TNumber number, TNumber one) where TNumber : IComparable<TNumber>
        => number.CompareTo(one) < 0
        ? new(true, T.NoLower1Number)
        : new(false);
}
