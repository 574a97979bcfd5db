using System;
using UnityEngine;
using Xunit;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts and ends on an empty scene at time zero, with the console quiet.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Host.echo = false;
        Host.Reset();
    }

    public void Dispose()
    {
        Host.Reset();
    }

    /// <summary>
    /// Sets a serialized field, private or not, as a scene file does.
    /// </summary>
    protected static void Set(object target, string field, object value)
    {
        WordFactoryScene.Set(target, field, value);
    }

    protected static bool Logged(string text)
    {
        return Host.Logs.Exists(line => line.Contains(text));
    }
}
