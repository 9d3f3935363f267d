/*
 * Wraps an arbitrary string-to-string parameter map by copying it into a new dictionary with a
 * "ParamsType" entry naming this record, so the caller's map is not modified.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvalor.Connector.ConnectionParams;

public record UniversalConnectionParams(Dictionary<string, string> Parameters) : IConnectionParams {
    
    /// <summary>
    /// The type entry is set after the copy, so any "ParamsType" already in Parameters is
    /// overwritten; a null Parameters makes the copy constructor throw.
    /// </summary>
    public Dictionary<string, string> ToDictionary() => new(Parameters) {
        ["ParamsType"] = nameof(UniversalConnectionParams),
    };

    public override string ToString() {
        var s = new StringBuilder();
        s.Append("UniversalConnectionParams");
        s.Append(" { ");

        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');
        return s.ToString();
    }
    
    protected virtual bool PrintMembers(StringBuilder builder) {
        System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append($"{nameof(Parameters)} = ");
        builder.Append(Parameters);
        return true;
    }
}
