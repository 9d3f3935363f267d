/*
 * Holds an OPC UA host plus an optional alternative host and credentials, flattened into a string
 * dictionary keyed by property name.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

public record OpcUaConnectionParams(
    string HostBasic,
    string HostAlternative = default,
    string UserName = default,
    string Password = default) : IConnectionParams
{
    public Dictionary<string, string> ToDictionary() 
    {
        var dict = new Dictionary<string, string>
        {
            ["ParamsType"] = nameof(OpcUaConnectionParams),
            [nameof(HostBasic)] = HostBasic
        };

        // Only HostBasic is always written; each optional value is added only when non-null, so
        // omitted ones have no key.
        if (HostAlternative is not null)
            dict[nameof(HostAlternative)] = HostAlternative;

        if(UserName is not null)
            dict[nameof(UserName)] = UserName;

        if(Password is not null)
            dict[nameof(Password)] = Password;

        return dict;
    }
}
