/*
 * Exercises saving connection-settings records as string pairs and restoring them. ToDictionary
 * writes a record's members plus a ParamsType key naming its kind, and
 * StaticConnectionParamsCreator.Create reads that key to choose which record to build from the
 * remaining pairs. The tests cover round trips for each kind, which keys are dropped when members
 * are null, the defaults and parsing applied on restore, and the exceptions for missing or unknown
 * kinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvalor.Connector.ConnectionParams;
using Xunit;

namespace ConnectionParams.Tests;

public class ConnectionParamsTests
{
    [Fact]
    public void SaveWritesTheKindAndEveryRequiredMemberEvenWhenNull()
    {
        // The middle argument is null, yet the expected dictionary still holds its key with a null
        // value, unlike the optional members checked in NullOptionalKeysAreLeftOut.
        var saved = new FirebirdSqlConnectionParams("Database=tags.fdb", null, "SELECT 2").ToDictionary();

        Assert.Equal(new Dictionary<string, string>
        {
            [IConnectionParams.TypeKey] = "FirebirdSqlConnectionParams",
            ["ConnectionString"] = "Database=tags.fdb",
            ["GetAvailableTagsQuery"] = null,
            ["GetValueUpdatesQuery"] = "SELECT 2"
        }, saved);
    }

    [Fact]
    public void RestoreBuildsTheKindNamedByParamsType()
    {
        var restored = StaticConnectionParamsCreator.Create(new Dictionary<string, string>
        {
            ["ParamsType"] = "SimulatorConnectionParams",
            ["TagsCount"] = "5"
        });

        // Restore turns the text "5" into a numeric TagsCount, and equality compares member
        // values, so a newly built record matches the restored one.
        Assert.Equal(new SimulatorConnectionParams(5), restored);
    }

    [Fact]
    public void DescribeNamesTheRecordAndItsMembers()
    {
        Assert.Equal("SimulatorConnectionParams { TagsCount = 5 }", new SimulatorConnectionParams(5).ToString());
        Assert.Equal(
            "SqliteConnectionParams { ConnectionString = cs, PersistentParameterAlias = alias, " +
            "PersistentParameterInitQuery = init, GetAvailableTagsQuery = tags, GetValueUpdatesQuery = updates }",
            new SqliteConnectionParams("cs", "alias", "init", "tags", "updates").ToString());
    }

    /// <summary>
    /// Supplies one instance of each kind with its members filled in, so the round-trip theory
    /// covers every kind Create is expected to handle.
    /// </summary>
    public static TheoryData<IConnectionParams> EveryKind => new()
    {
        new OpcUaConnectionParams("opc.tcp://basic:4840", "opc.tcp://alternative:4840", "operator", "secret"),
        new OpcDaConnectionParams("Matrikon.OPC.Simulation", "plc-host"),
        new OpcDaHttpConnectionParams("http://gateway", "http://alternative", "Matrikon.OPC.Simulation", "plc-host", "00:01:00"),
        new FirebirdSqlConnectionParams("Database=tags.fdb", "SELECT 1", "SELECT 2"),
        new MsSqlConnectionParams("Server=sql", "alias", "SELECT 0", "SELECT 1", "SELECT 2"),
        new PgSqlConnectionParams("Host=pg", "alias", "SELECT 0", "SELECT 1", "SELECT 2"),
        new SqliteConnectionParams("Data Source=tags.db", "alias", "SELECT 0", "SELECT 1", "SELECT 2"),
        new SimulatorConnectionParams(12),
        new UniversalConnectionParams(new Dictionary<string, string> { ["Host"] = "plant", ["Port"] = "502" })
    };

    [Theory]
    [MemberData(nameof(EveryKind))]
    public void SavedSettingsRestoreToAnEqualRecord(IConnectionParams original)
    {
        var restored = StaticConnectionParamsCreator.Create(original.ToDictionary());

        // The two Parameters dictionaries are separate instances, so their contents are compared
        // directly rather than comparing the whole records.
        if (original is UniversalConnectionParams universal)
            Assert.Equal(universal.Parameters, Assert.IsType<UniversalConnectionParams>(restored).Parameters);
        else
            Assert.Equal(original, restored);
    }

    /// <summary>
    /// Each row pairs a record whose optional members are null with the exact keys expected in its
    /// saved form. OpcUa built from one host saves only ParamsType and HostBasic, while the SQL
    /// kinds keep ConnectionString and both query keys and drop the alias and init query.
    /// </summary>
    public static TheoryData<IConnectionParams, string[]> NullOptionals => new()
    {
        { new OpcUaConnectionParams("opc.tcp://basic:4840"), new[] { "ParamsType", "HostBasic" } },
        { new MsSqlConnectionParams(null, null, null, null, null), new[] { "ParamsType", "ConnectionString", "GetAvailableTagsQuery", "GetValueUpdatesQuery" } },
        { new PgSqlConnectionParams(null, null, null, null, null), new[] { "ParamsType", "ConnectionString", "GetAvailableTagsQuery", "GetValueUpdatesQuery" } },
        { new SqliteConnectionParams(null, null, null, null, null), new[] { "ParamsType", "ConnectionString", "GetAvailableTagsQuery", "GetValueUpdatesQuery" } }
    };

    [Theory]
    [MemberData(nameof(NullOptionals))]
    public void NullOptionalKeysAreLeftOut(IConnectionParams connectionParams, string[] keys)
    {
        var saved = connectionParams.ToDictionary();

        // Comparing as sets checks only which keys are present, ignoring their order and values.
        Assert.Equal(keys.ToHashSet(), saved.Keys.ToHashSet());
    }

    [Fact]
    public void OpcDaHttpTimeOutFallsBackToThirtySeconds()
    {
        var restored = StaticConnectionParamsCreator.Create(new Dictionary<string, string>
        {
            ["ParamsType"] = "OpcDaHttpConnectionParams"
        });

        // Only ParamsType is given, so the timeout string comes from the default of thirty seconds
        // applied on restore.
        Assert.Equal("00:00:30", Assert.IsType<OpcDaHttpConnectionParams>(restored).TimeOutConnection);
    }

    [Fact]
    public void UniversalKeepsOnlyItsOwnPairsAndLeavesTheCallersUnchanged()
    {
        var restored = StaticConnectionParamsCreator.Create(new Dictionary<string, string>
        {
            ["ParamsType"] = "UniversalConnectionParams",
            ["Host"] = "plant"
        });
        // ParamsType is not carried into the restored Parameters, so only the caller's own pairs
        // remain.
        Assert.Equal(new Dictionary<string, string> { ["Host"] = "plant" },
            Assert.IsType<UniversalConnectionParams>(restored).Parameters);

        // This caller dictionary already has a ParamsType entry with a different value.
        var parameters = new Dictionary<string, string> { ["ParamsType"] = "Other", ["Host"] = "plant" };
        var saved = new UniversalConnectionParams(parameters).ToDictionary();
        // Saving writes the kind name over the caller's ParamsType entry in the output.
        Assert.Equal("UniversalConnectionParams", saved["ParamsType"]);
        // The caller's dictionary still holds "Other", showing that ToDictionary writes into its
        // own dictionary instead of changing the one passed in.
        Assert.Equal("Other", parameters["ParamsType"]);
    }

    [Fact]
    public void RestoreRejectsMissingOrUnknownKinds()
    {
        // Without a ParamsType key the kind cannot be chosen, so restore fails with
        // KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() =>
            StaticConnectionParamsCreator.Create(new Dictionary<string, string> { ["TagsCount"] = "5" }));

        // An unrecognised kind name is reported back as the ParamName of the exception.
        var unknown = Assert.Throws<ArgumentOutOfRangeException>(() =>
            StaticConnectionParamsCreator.Create(new Dictionary<string, string> { ["ParamsType"] = "ModbusConnectionParams" }));
        Assert.Equal("ModbusConnectionParams", unknown.ParamName);
    }

    [Fact]
    public void SimulatorNeedsANumericTagsCount()
    {
        // A missing TagsCount throws ArgumentNullException, while non-numeric text such as "five"
        // throws FormatException.
        Assert.Throws<ArgumentNullException>(() =>
            StaticConnectionParamsCreator.Create(new Dictionary<string, string> { ["ParamsType"] = "SimulatorConnectionParams" }));
        Assert.Throws<FormatException>(() => StaticConnectionParamsCreator.Create(new Dictionary<string, string>
        {
            ["ParamsType"] = "SimulatorConnectionParams",
            ["TagsCount"] = "five"
        }));
    }
}
