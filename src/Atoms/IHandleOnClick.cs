/*
 * Memberless marker for atoms that handle a click; declares no handler.
 */
namespace ALBELOR.NUI.Atoms;

public interface IHandleOnClick;
