/*
 * Declares a member-less marker attribute that may be placed only on interfaces.
 */
namespace ALBELOR.NUI.Atoms;

[AttributeUsage(AttributeTargets.Interface)]
public class GenerateFluentExtensionsAttribute : Attribute
{
}
