namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Marker attribute only: the atom gets a factory method on DOM.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class GenerateDomMethodAttribute : Attribute
{
}
