/*
 * Menu item contract; adds nothing beyond IAtom's node and wrapper style.
 */
namespace ALBELOR.NUI.Atoms;

public interface IMenuItem : IAtom;
