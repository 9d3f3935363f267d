/*
 * Holds an OPC DA server name and machine address, and flattens them, plus a ParamsType entry
 * naming this record, into a string dictionary.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

public record OpcDaConnectionParams(
    string ServerName,
    string MachineAddress) : IConnectionParams
{
    public Dictionary<string, string> ToDictionary() => new()
    {
        ["ParamsType"] = nameof(OpcDaConnectionParams),
        [nameof(ServerName)] = ServerName,
        [nameof(MachineAddress)] = MachineAddress
    };
}
