/*
 * Counts changes as the number of fields whose HasChanged is true, calling the field supplier
 * again on each query.
 */
using System;
using System.Collections.Generic;

namespace ALBELOR.NUI.Form;

internal class DefaultChangesCountStrategy : IChangesCountStrategy
{
    private readonly Func<IEnumerable<BaseEditField>> GetFields;

    public DefaultChangesCountStrategy(Func<IEnumerable<BaseEditField>> getFields)
    {
        GetFields = getFields;
    }

    public int NumberOfChanges => 
        GetFields().Count(f => f.HasChanged);

    public bool HasChanges => 
        GetFields().Any(f => f.HasChanged);
}
