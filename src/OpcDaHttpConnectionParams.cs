/*
 * Holds OPC DA connection settings, including a server address and a timeout, and flattens all of
 * them into a string dictionary keyed by property name.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

/// <summary>
/// When omitted, TimeOutConnection is the text 00:00:30.
/// </summary>
public record OpcDaHttpConnectionParams(
    string ServerAddress,
    string HostAlternative,
    string ServerName,
    string MachineAddress,
    string TimeOutConnection = "00:00:30") : IConnectionParams
{
    public Dictionary<string, string> ToDictionary() => new()
    {
        ["ParamsType"] = nameof(OpcDaHttpConnectionParams),
        [nameof(ServerAddress)] = ServerAddress,
        [nameof(HostAlternative)] = HostAlternative,
        [nameof(ServerName)] = ServerName,
        [nameof(MachineAddress)] = MachineAddress,
        [nameof(TimeOutConnection)] = TimeOutConnection
    };
}
