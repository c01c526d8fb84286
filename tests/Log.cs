using System;
using System.IO;
using Xunit;

// The engine's stand-in is one world for the whole run, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public static class Log
{
    /// <summary>What the action logs as errors.</summary>
    public static string Errors(Action action)
    {
        var original = Console.Error;
        var errors = new StringWriter();
        Console.SetError(errors);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(original);
        }
        return errors.ToString();
    }
}
