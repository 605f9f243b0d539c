// Empty anchors for namespaces of the maker's other libraries that src/ only imports or aliases:
// a namespace from a referenced assembly is visible only when it holds a public type.
namespace ALBELOR.Res.IconsFA
{
    public static class NamespaceAnchor { }
}

namespace ALBELOR.Res.IconsFA.Duotone.Regular.FontAwesome
{
    public static class NamespaceAnchor { }
}

namespace ALBELOR.FA.Default
{
    public static class NamespaceAnchor { }
}

namespace ALBELOR.Tools
{
    public static class NamespaceAnchor { }
}

namespace ALBELOR.UI.Utils
{
    public static class NamespaceAnchor { }
}

namespace ALBELOR.UI.Res.DesignJS.ThemeV1
{
    public static class NamespaceAnchor { }
}

namespace ALBELOR.UI.React.Elements
{
    public static class NamespaceAnchor { }
}
