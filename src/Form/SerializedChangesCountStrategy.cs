/*
 * Detects changes by comparing the JSON text of the original and the current entry, so the count
 * is 0 or 1; each query serializes both entries again, and members the serializer skips never
 * count as changes.
 */
using Newtonsoft.Json;

namespace ALBELOR.NUI.Form;

internal class SerializedChangesCountStrategy<T> : IChangesCountStrategy
{
    private readonly Func<T> GetOriginal;
    private readonly Func<T> GetCurrent;

    public SerializedChangesCountStrategy(Func<T> getOriginal, Func<T> getCurrent)
    {
        GetOriginal = getOriginal;
        GetCurrent = getCurrent;
    }

    public int NumberOfChanges => HasChanges is true ? 1 : 0;

    public bool HasChanges
    {
        get
        {
            string originalSerialized = JsonConvert.SerializeObject(GetOriginal());
            string currentSerialized = JsonConvert.SerializeObject(GetCurrent());
            return originalSerialized != currentSerialized;
        }
    }
}
