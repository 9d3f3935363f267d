/*
 * Builds a typed IConnectionParams object from a flat string dictionary. The entry under
 * IConnectionParams.TypeKey picks the class to construct, and the other entries are read by name
 * as that class's constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvalor.Connector.ConnectionParams;

public static class StaticConnectionParamsCreator
{
    /// <summary>
    /// The TypeKey entry is required, because the indexer throws KeyNotFoundException when it is
    /// absent. Any other missing key reaches the constructor as null, since GetValueOrDefault
    /// returns null for an absent string entry.
    /// </summary>
    public static IConnectionParams Create(Dictionary<string, string> dictionary)
    {
        // Matching is exact and case-sensitive, so "opcUaConnectionParams" falls through to the
        // default branch.
        switch (dictionary[IConnectionParams.TypeKey])
        {
            case "OpcUaConnectionParams":
                return new OpcUaConnectionParams(
                    dictionary.GetValueOrDefault("HostBasic"),
                    dictionary.GetValueOrDefault("HostAlternative"),
                    dictionary.GetValueOrDefault("UserName"),
                    dictionary.GetValueOrDefault("Password")
                );
            case "OpcDaConnectionParams":
                return new OpcDaConnectionParams(
                    dictionary.GetValueOrDefault("ServerName"),
                    dictionary.GetValueOrDefault("MachineAddress")
                );

            case "OpcDaHttpConnectionParams":
                // Only this type has a fallback value: without a TimeOutConnection entry it gets
                // the string "00:00:30", which is thirty seconds in hours:minutes:seconds form.
                return new OpcDaHttpConnectionParams(
                    dictionary.GetValueOrDefault("ServerAddress"),
                    dictionary.GetValueOrDefault("HostAlternative"),
                    dictionary.GetValueOrDefault("ServerName"),
                    dictionary.GetValueOrDefault("MachineAddress"),
                    dictionary.GetValueOrDefault("TimeOutConnection", "00:00:30")
                );

            case "FirebirdSqlConnectionParams":
                return new FirebirdSqlConnectionParams(
                    dictionary.GetValueOrDefault("ConnectionString"),
                    dictionary.GetValueOrDefault("GetAvailableTagsQuery"),
                    dictionary.GetValueOrDefault("GetValueUpdatesQuery")
                );

            case "MsSqlConnectionParams":
                return new MsSqlConnectionParams(
                    dictionary.GetValueOrDefault("ConnectionString"),
                    dictionary.GetValueOrDefault("PersistentParameterAlias"),
                    dictionary.GetValueOrDefault("PersistentParameterInitQuery"),
                    dictionary.GetValueOrDefault("GetAvailableTagsQuery"),
                    dictionary.GetValueOrDefault("GetValueUpdatesQuery")
                );

            case "SqliteConnectionParams":
                return new SqliteConnectionParams(
                    dictionary.GetValueOrDefault("ConnectionString"),
                    dictionary.GetValueOrDefault("PersistentParameterAlias"),
                    dictionary.GetValueOrDefault("PersistentParameterInitQuery"),
                    dictionary.GetValueOrDefault("GetAvailableTagsQuery"),
                    dictionary.GetValueOrDefault("GetValueUpdatesQuery")
                );

            case "PgSqlConnectionParams":
                return new PgSqlConnectionParams(
                    dictionary.GetValueOrDefault("ConnectionString"),
                    dictionary.GetValueOrDefault("PersistentParameterAlias"),
                    dictionary.GetValueOrDefault("PersistentParameterInitQuery"),
                    dictionary.GetValueOrDefault("GetAvailableTagsQuery"),
                    dictionary.GetValueOrDefault("GetValueUpdatesQuery")
                );

            case "SimulatorConnectionParams":
                // TagsCount is effectively required. A missing key passes null, and int.Parse
                // throws ArgumentNullException; non-numeric text throws FormatException. For
                // example, "250" gives 250.
                return new SimulatorConnectionParams(int.Parse(dictionary.GetValueOrDefault("TagsCount")));

            case "UniversalConnectionParams":
                // Passes every entry except the type marker, copied into a new dictionary that
                // uses the default string comparer, so any case-insensitive comparer on the input
                // is lost.
                return new UniversalConnectionParams(
                    dictionary.Where(kv => kv.Key != IConnectionParams.TypeKey)
                        .ToDictionary(x => x.Key, x => x.Value)
                );

            // The unknown type value is passed as the exception's parameter name, so it shows up
            // there rather than in the message.
            default:
                throw new ArgumentOutOfRangeException(dictionary[IConnectionParams.TypeKey],
                    "Unknown ConnectionParams type");
        }
    }
}
