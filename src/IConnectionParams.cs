/*
 * Connection parameters convert to a string dictionary, and TypeKey names the entry that holds the
 * type.
 */
using System.Collections.Generic;

namespace Telvalor.Connector.ConnectionParams;

public interface IConnectionParams
{
    const string TypeKey = "ParamsType";

    Dictionary<string, string> ToDictionary();
}
