namespace ALBELOR.NUI;

public enum StylePartTokenType
{
    /// <summary>
    /// A number or a size word.
    /// </summary>
    Size,

    Name
}
