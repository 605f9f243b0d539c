/*
 * Defines a contract exposing a single readable and writable error flag.
 */
namespace ALBELOR.NUI.Atoms
{
    public interface ICanHaveError
    {
        /// <summary>
        /// Has a setter, so outside code can both set and clear it.
        /// </summary>
        bool HasError { get; set; }
    }
}
