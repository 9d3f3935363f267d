/*
 * Describes a SQLite source by a connection string, two optional persistent-parameter values and
 * two queries. It flattens them into a string dictionary whose "ParamsType" key holds this
 * record's name, and ToString renders the same fields as record-style text.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvalor.Connector.ConnectionParams; 

public record SqliteConnectionParams(string ConnectionString, string PersistentParameterAlias, string PersistentParameterInitQuery, string GetAvailableTagsQuery, string GetValueUpdatesQuery) : IConnectionParams {
    
    public Dictionary<string, string> ToDictionary() {
        // The connection string and both queries are always stored, even when null, because a
        // dictionary accepts null values.
        var result = new Dictionary<string, string> {
            ["ParamsType"] = nameof(SqliteConnectionParams),
            [nameof(ConnectionString)] = ConnectionString,
            [nameof(GetAvailableTagsQuery)] = GetAvailableTagsQuery,
            [nameof(GetValueUpdatesQuery)] = GetValueUpdatesQuery,
        };

        // The two persistent-parameter entries are added only when set, so a null alias leaves its
        // key absent rather than present with a null value.
        if (PersistentParameterAlias != null) result[nameof(PersistentParameterAlias)] = PersistentParameterAlias;
        if (PersistentParameterInitQuery != null)
            result[nameof(PersistentParameterInitQuery)] = PersistentParameterInitQuery;

        return result;
    }

    public override string ToString() {
        var s = new StringBuilder();
        s.Append("SqliteConnectionParams");
        s.Append(" { ");

        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');
        return s.ToString();
    }

    protected virtual bool PrintMembers(StringBuilder builder) {
        // Throws InsufficientExecutionStackException when the stack is nearly exhausted, before
        // any text is appended; null members are appended as empty text.
        System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append($"{nameof(ConnectionString)} = ");
        builder.Append(ConnectionString);
        builder.Append($", {nameof(PersistentParameterAlias)} = ");
        builder.Append(PersistentParameterAlias);
        builder.Append($", {nameof(PersistentParameterInitQuery)} = ");
        builder.Append(PersistentParameterInitQuery);
        builder.Append($", {nameof(GetAvailableTagsQuery)} = ");
        builder.Append(GetAvailableTagsQuery);
        builder.Append($", {nameof(GetValueUpdatesQuery)} = ");
        builder.Append(GetValueUpdatesQuery);
        return true;
    }
}
