/*
 * Checkbox atom contract; adds nothing beyond IAtom's node and wrapper style.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICheckbox : IAtom;
