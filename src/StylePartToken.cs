namespace ALBELOR.NUI;

/// <summary>
/// One token of a style field name. In a two-token name a Size token is the value (WFull, Flex1)
/// and any other token the type or side (FlexCol, SchemeDark).
/// </summary>
public record StylePartToken(string Value, StylePartTokenType Type)
{
    /// <summary>
    /// The value words that the size builders know, besides numbers.
    /// </summary>
    private static readonly HashSet<string> SizeWords =
    [
        "Px", "None", "Min", "Max", "Fit", "Full", "Auto", "Screen", "Svh", "Lvh", "Dvh", "Svw", "Lvw", "Dvw",
        "Xs", "Sm", "Md", "Lg", "Xl", "Prose",
    ];

    public static StylePartToken GetToken(string text, bool isNumber)
        => new(text, isNumber || SizeWords.Contains(text) ? StylePartTokenType.Size : StylePartTokenType.Name);
}
