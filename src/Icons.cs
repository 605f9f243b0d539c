/*
 * Holds one shared set of SVG icons, each loaded from Res.IconsFA by name and variant, plus a CSS
 * rule that sizes icons to the surrounding text. Touching any static member runs the static
 * constructor, which calls Styles.Register. The C# field initializers run before that constructor
 * body, so every GetSVG call happens before registration.
 */
using ALBELOR.CSS;
using ALBELOR.UI.React;
using static ALBELOR.CSS.DOM;

namespace ALBELOR.NUI;

public class Icons
{
  /// <summary>
  /// Styles names IconSize when it registers, so any use of an icon makes sure that has happened.
  /// </summary>
  static Icons() => Styles.Register();

  /// <summary>
  /// No value is set in this class; DefineIcons uses it as the selector for the icon sizing rule.
  /// </summary>
  public static Style IconSize;
  /// <summary>
  /// The 1em height and width make the icon scale with the parent's font size, and the currentColor
  /// fill makes it take the text color, so a TextColor style on the parent tints it.
  /// </summary>
  private Rule[] DefineIcons => RuleSet(
      CSS.DOM.Def(IconSize, AlignSelf("center"), Display("inline-flex"),
          Height("1em"), Width("1em"), Fill("currentColor")));

  /// <summary>
  /// Each icon is fetched once, during static initialization, by its name and variant ("solid" or
  /// "regular"), and the resulting SVGIcon instance is shared by every caller.
  /// </summary>
  public static readonly SVGIcon Key = new SVGIcon(Res.IconsFA.GetSVG("key", "solid"));
  public static readonly SVGIcon User = new SVGIcon(Res.IconsFA.GetSVG("user", "solid"));
  public static readonly SVGIcon Filter = new SVGIcon(Res.IconsFA.GetSVG("filter", "regular"));
  public static readonly SVGIcon Hourglass = new SVGIcon(Res.IconsFA.GetSVG("hourglass", "regular"));
  public static readonly SVGIcon Bell = new SVGIcon(Res.IconsFA.GetSVG("bell", "regular"));
  public static readonly SVGIcon MagnifyingGlass = new SVGIcon(Res.IconsFA.GetSVG("magnifying-glass", "solid"));
  public static readonly SVGIcon Sparkles = new SVGIcon(Res.IconsFA.GetSVG("star", "solid"));
  public static readonly SVGIcon BookOpen = new SVGIcon(Res.IconsFA.GetSVG("book-open", "solid"));
  public static readonly SVGIcon PenField = new SVGIcon(Res.IconsFA.GetSVG("pen", "solid"));
  public static readonly SVGIcon Check = new SVGIcon(Res.IconsFA.GetSVG("check", "solid"));
  public static readonly SVGIcon ArrowLeftLong = new SVGIcon(Res.IconsFA.GetSVG("arrow-left-long", "solid"));

  /// <summary>
  /// Add and remove actions; each has a plain form and a circled form.
  /// </summary>
  public static readonly SVGIcon Add = new SVGIcon(Res.IconsFA.GetSVG("plus", "solid"));
  public static readonly SVGIcon AddCircle = new SVGIcon(Res.IconsFA.GetSVG("circle-plus", "solid"));
  public static readonly SVGIcon AddCart = new SVGIcon(Res.IconsFA.GetSVG("cart-plus", "solid"));
  public static readonly SVGIcon Remove = new SVGIcon(Res.IconsFA.GetSVG("xmark", "solid"));
  public static readonly SVGIcon RemoveCircle = new SVGIcon(Res.IconsFA.GetSVG("circle-xmark", "solid"));
  public static readonly SVGIcon Trash = new SVGIcon(Res.IconsFA.GetSVG("trash-can", "solid"));
  public static readonly SVGIcon List = new SVGIcon(Res.IconsFA.GetSVG("list", "solid"));

  /// <summary>
  /// Directional chevrons in plain and circled forms, with the bars icon after them.
  /// </summary>
  public static readonly SVGIcon ChevronLeft = new SVGIcon(Res.IconsFA.GetSVG("chevron-left", "solid"));
  public static readonly SVGIcon ChevronRight = new SVGIcon(Res.IconsFA.GetSVG("chevron-right", "solid"));
  public static readonly SVGIcon ChevronUp = new SVGIcon(Res.IconsFA.GetSVG("chevron-up", "solid"));
  public static readonly SVGIcon ChevronDown = new SVGIcon(Res.IconsFA.GetSVG("chevron-down", "solid"));
  public static readonly SVGIcon CircleChevronLeft = new SVGIcon(Res.IconsFA.GetSVG("circle-chevron-left", "solid"));
  public static readonly SVGIcon CircleChevronRight = new SVGIcon(Res.IconsFA.GetSVG("circle-chevron-right", "solid"));
  public static readonly SVGIcon CircleChevronUp = new SVGIcon(Res.IconsFA.GetSVG("circle-chevron-up", "solid"));
  public static readonly SVGIcon CircleChevronDown = new SVGIcon(Res.IconsFA.GetSVG("circle-chevron-down", "solid"));
  public static readonly SVGIcon Bars = new SVGIcon(Res.IconsFA.GetSVG("bars", "solid"));

  /// <summary>
  /// Two calendar variants: a plain one and one with days.
  /// </summary>
  public static readonly SVGIcon Calendar = new SVGIcon(Res.IconsFA.GetSVG("calendar", "solid"));
  public static readonly SVGIcon CalendarDays = new SVGIcon(Res.IconsFA.GetSVG("calendar-days", "solid"));
}
