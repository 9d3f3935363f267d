/*
 * Holds a Firebird connection string and two query texts, and flattens them into a string
 * dictionary.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

public record FirebirdSqlConnectionParams(
    string ConnectionString,
    string GetAvailableTagsQuery,
    string GetValueUpdatesQuery) : IConnectionParams
{
    /// <summary>
    /// Every key is always written, so a null property gives an entry whose value is null.
    /// </summary>
    public Dictionary<string, string> ToDictionary() => new()
    {
        ["ParamsType"] = nameof(FirebirdSqlConnectionParams),
        [nameof(ConnectionString)] = ConnectionString,
        [nameof(GetAvailableTagsQuery)] = GetAvailableTagsQuery,
        [nameof(GetValueUpdatesQuery)] = GetValueUpdatesQuery
    };
}
