/*
 * Turns a simulator parameter set into a string dictionary with its type name under "ParamsType",
 * and renders it as record-style text such as "SimulatorConnectionParams { TagsCount = 5 }".
 */
using System.Collections.Generic;
using System.Text;

namespace Telvalor.Connector.ConnectionParams; 

public record SimulatorConnectionParams(int TagsCount) : IConnectionParams {
    public Dictionary<string, string> ToDictionary() =>
        new() {
            ["ParamsType"] = nameof(SimulatorConnectionParams),
            [nameof(TagsCount)] = TagsCount.ToString(),
        };

    public override string ToString() {
        var s = new StringBuilder();
        s.Append("SimulatorConnectionParams");
        s.Append(" { ");

        // PrintMembers always returns true, so a space always separates the last member from the
        // closing brace.
        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');
        return s.ToString();
    }

    protected virtual bool PrintMembers(StringBuilder builder) {
        System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append($"{nameof(TagsCount)} = ");
        builder.Append(TagsCount);
        return true;
    }
}
