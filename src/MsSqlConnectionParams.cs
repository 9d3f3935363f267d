/*
 * Holds MS SQL connection settings and flattens them into a string dictionary keyed by property
 * name, with ParamsType naming the record.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

public record MsSqlConnectionParams(
    string ConnectionString,
    string PersistentParameterAlias,
    string PersistentParameterInitQuery,
    string GetAvailableTagsQuery,
    string GetValueUpdatesQuery) : IConnectionParams
{
    public Dictionary<string, string> ToDictionary()
    {
        var dict = new Dictionary<string, string>
        {
            ["ParamsType"] = nameof(MsSqlConnectionParams),
            [nameof(ConnectionString)] = ConnectionString,
            [nameof(GetAvailableTagsQuery)] = GetAvailableTagsQuery,
            [nameof(GetValueUpdatesQuery)] = GetValueUpdatesQuery
        };

        // The two persistent-parameter entries are added only when non-null, so a null leaves the
        // key absent rather than present with a null value.
        if (PersistentParameterAlias is not null)
            dict[nameof(PersistentParameterAlias)] = PersistentParameterAlias;

        if (PersistentParameterInitQuery is not null)
            dict[nameof(PersistentParameterInitQuery)] = PersistentParameterInitQuery;

        return dict;
    }
}
