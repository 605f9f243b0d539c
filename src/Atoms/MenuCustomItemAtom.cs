/*
 * Wraps arbitrary content in a padded, full-width div so that it can sit in a menu's child list.
 */
namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class MenuCustomItemAtom(VNode content) : Atom<MenuCustomItemAtom>, IMenuCustomItem, IAtom, IMenuChild
{
    public VNode Content { get; set; } = content;

    public IMenuParent? Parent { get; set; }

    protected override VNode GetNode()
    {
        return DOM.Div(Styles.PX2 & Styles.PY1p5 & Styles.WFull, Content);
    }
}
