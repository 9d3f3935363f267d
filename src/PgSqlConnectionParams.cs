/*
 * Holds PostgreSQL connection settings and flattens them into a string dictionary keyed by
 * property name, with ParamsType naming the record.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

public record PgSqlConnectionParams(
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
            ["ParamsType"] = nameof(PgSqlConnectionParams),
            [nameof(ConnectionString)] = ConnectionString,
            [nameof(GetAvailableTagsQuery)] = GetAvailableTagsQuery,
            [nameof(GetValueUpdatesQuery)] = GetValueUpdatesQuery
        };

        // The alias and init query are written only when non-null, while the connection string and
        // both queries are always written, even if null.
        if (PersistentParameterAlias is not null)
            dict[nameof(PersistentParameterAlias)] = PersistentParameterAlias;

        if (PersistentParameterInitQuery is not null)
            dict[nameof(PersistentParameterInitQuery)] = PersistentParameterInitQuery;

        return dict;
    }
}
