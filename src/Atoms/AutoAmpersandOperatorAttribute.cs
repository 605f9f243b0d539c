namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Marker attribute only: the style slots class gets an &amp; operator that merges slot by slot.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class AutoAmpersandOperatorAttribute : Attribute
{
}
