// Stands in for the maker's Font Awesome icon resource library (ALBELOR.Res.IconsFA); serves the vendored SVGs of stubs/icons.
namespace ALBELOR.NUI;

public static class Res
{
    public static class IconsFA
    {
        /// <summary>Returns the SVG text of icon <paramref name="name"/> in <paramref name="set"/> ("solid" or "regular").</summary>
        public static string GetSVG(string name, string set)
        {
            var resource = $"icons.{set}.{name}.svg";
            var assembly = typeof(IconsFA).Assembly;
            return ALBELOR.Sys.IO.GetResourceString(assembly, resource)
                ?? throw new ArgumentException($"Icon '{name}' in set '{set}' not found: no embedded resource '{resource}' in {assembly.GetName().Name}.", nameof(name));
        }
    }
}
