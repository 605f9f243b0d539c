/*
 * Memberless marker for atoms that can be read-only; declares no property.
 */
namespace ALBELOR.NUI.Atoms;

public interface ICanBeReadonly;
