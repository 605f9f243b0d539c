/*
 * Internal contract exposing a count of changes and whether any changes exist.
 */
namespace ALBELOR.NUI.Form;

internal interface IChangesCountStrategy
{
    #region Public Properties

    public int NumberOfChanges { get; }

    public bool HasChanges { get; }

    #endregion Public Properties
}
