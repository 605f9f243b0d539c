/*
 * Badge atom contract; adds nothing to IAtom's node and wrapper style.
 */
namespace ALBELOR.NUI.Atoms;

public interface IBadge : IAtom;
