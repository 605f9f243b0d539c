/*
 * Provides grid-area string helpers and the justify rule set. GridLineDef quotes one row of area
 * names, and GridAreaDef joins such rows. Justify pairs each justify style field with its
 * justify-content, justify-items or justify-self value.
 */
using ALBELOR.UI.React;
using static ALBELOR.CSS.DOM;

namespace ALBELOR.NUI;

public partial class Styles
{
    #region Snippets

    /// <summary>
    /// Joins already quoted rows with spaces, so GridAreaDef(GridLineDef("a", "b"),
    /// GridLineDef("c", "d")) gives "a b" "c d", the string form that grid-template-areas takes.
    /// </summary>
    public static string GridAreaDef(params string[] lines) => string.Join(' ', lines);

    /// <summary>
    /// Wraps one row of space-separated area names in double quotes.
    /// </summary>
    public static string GridLineDef(params string[] fields) => '"' + string.Join(' ', fields) + '"';

    #endregion

    #region Layout

    /// <summary>
    /// The array is rebuilt on every access because the property is expression-bodied.
    /// justify-content uses flex-start and flex-end, while items and self use start and end. The
    /// safe variants fall back to start alignment when content would overflow.
    /// </summary>
    public CSS.Rule[] Justify => RuleSet(
        // Default.
        Def(JustifyNormal, JustifyContent("normal")),
        // Start.
        Def(JustifyStart, JustifyContent("flex-start")),
        // End.
        Def(JustifyEnd, JustifyContent("flex-end")),
        Def(JustifyEndSafe, JustifyContent("safe flex-end")),
        // Center.
        Def(JustifyCenter, JustifyContent("center")),
        Def(JustifyCenterSafe, JustifyContent("safe center")),
        // Between.
        Def(JustifyBetween, JustifyContent("space-between")),
        // Around.
        Def(JustifyAround, JustifyContent("space-around")),
        // Evenly.
        Def(JustifyEvenly, JustifyContent("space-evenly")),
        // Stretch.
        Def(JustifyStretch, JustifyContent("stretch")),

        // Default.
        Def(JustifyItemsNormal, JustifyItems("normal")),
        // Start.
        Def(JustifyItemsStart, JustifyItems("start")),
        // End.
        Def(JustifyItemsEnd, JustifyItems("end")),
        Def(JustifyItemsEndSafe, JustifyItems("safe end")),
        // Center.
        Def(JustifyItemsCenter, JustifyItems("center")),
        Def(JustifyItemsCenterSafe, JustifyItems("safe center")),
        // Stretch.
        Def(JustifyItemsStretch, JustifyItems("stretch")),

        // Default.
        Def(JustifySelfAuto, JustifySelf("auto")),
        // Start.
        Def(JustifySelfStart, JustifySelf("start")),
        // End.
        Def(JustifySelfEnd, JustifySelf("end")),
        Def(JustifySelfEndSafe, JustifySelf("safe end")),
        // Center.
        Def(JustifySelfCenter, JustifySelf("center")),
        Def(JustifySelfCenterSafe, JustifySelf("safe center")),
        // Stretch.
        Def(JustifySelfStretch, JustifySelf("stretch"))
    );

#endregion
}
