/*
 * Radius as a nullable Intensity, unlike IHasRadius, which uses Radius.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHasRadiusSize
{
    Intensity? Radius { get; set; }
}
