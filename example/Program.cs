using System;
using System.Collections.Generic;
using Telvalor.Connector.ConnectionParams;

// Restores settings from key=value arguments, then prints them and the pairs they save as.
var pairs = new Dictionary<string, string>();
foreach (var arg in args)
{
    var at = arg.IndexOf('=');
    pairs[arg[..at]] = arg[(at + 1)..];
}

var connectionParams = StaticConnectionParamsCreator.Create(pairs);
Console.WriteLine(connectionParams);
foreach (var (key, value) in connectionParams.ToDictionary())
    Console.WriteLine($"{key}={value}");
