/*
 * Builds a dropdown as a popover with an opaque backdrop. The opening node comes from
 * getOpeningNode, and the content is the menu from getMenu, sized to at least the popover width
 * and scrolling vertically with a thin scrollbar.
 */
namespace ALBELOR.NUI.Atoms;

using ALBELOR.UI.React;

[GenerateDomMethod]
public class DropdownAtom : Atom<DropdownAtom>, IDropdown
{
    private PopoverOpeningNodeRenderer getOpeningNode;
    private DropdownContentRenderer getMenu;

    public DropdownAtom(PopoverOpeningNodeRenderer getOpeningNode, DropdownContentRenderer getMenu)
    {
        this.getOpeningNode = getOpeningNode;
        this.getMenu = getMenu;
    }

    protected override VNode GetNode()
    {
        var popoverStyles = new PopoverAtom.Styles
        {
            Content = Styles.WFull & Styles.P1 & Styles.MinW52
        };

        var menuStyles = new MenuAtom.Styles()
        {
            Base = Styles.MinH0,
            List = Styles.OverflowYAuto & Styles.ScrollbarThin
        };

        return new PopoverAtom(
                getOpeningNode,
                close => getMenu(close).WithCustomStyles(menuStyles),
                Color.Default,
                backdrop: Backdrop.Opaque)
            .WithCustomStyles(popoverStyles);
    }
}
