/*
 * Renders a divider as a non-shrinking div with the divider background: a full-width horizontal
 * bar with vertical margin, or a vertical bar, plus the wrapper style.
 */
namespace ALBELOR.NUI.Atoms;

using ALBELOR.UI.React;

[GenerateDomMethod]
public class DividerAtom : Atom<DividerAtom>, IDivider
{
    public Orientation Orientation { get; set; }

    public DividerAtom(Orientation orientation)
    {
        Orientation = orientation;
    }

    protected override VNode GetNode()
    {
        var styles = Styles.Shrink0 & HeroStyles.BgDivider;

        // Only the two orientations are handled, so any other value makes this switch expression
        // throw.
        var stretchStyle = Orientation switch
        {
            Orientation.Horizontal => HeroStyles.HDivider & Styles.WFull & Styles.MY4,
            Orientation.Vertical => HeroStyles.WDivider,
        };

        return DOM.Div(styles & stretchStyle & WrapperStyle);
    }
}
