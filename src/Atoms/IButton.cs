/*
 * Button atom contract: text, Size3 size, radius, and start and end content.
 */
namespace ALBELOR.NUI.Atoms;

public interface IButton : IAtom, IHasText, IHasSize3, IHasRadius, IHasStartContent, IHasEndContent;
