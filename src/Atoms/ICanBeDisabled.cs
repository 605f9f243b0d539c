/*
 * Memberless marker; PopoverAtom, for one, declares its own IsDisabled property.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICanBeDisabled;
