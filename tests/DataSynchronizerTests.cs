/*
 * Checks that DataSynchronizer hands over the three type lists before creating objects and
 * generating settings, with the test class acting as both services and logging each call.
 */
#:project ../src/Garmerio.Core.csproj
#:package xunit.v3@3.2.2
using Garmerio.Core.Models;
using Garmerio.Core.Models.Attributes;
using Garmerio.Core.Services;
using Xunit;

namespace Garmerio.Core.Tests;

public class Setting : SystemEntity { }
public class Customer : Entity { }
/// <summary>
/// Hidden carries DoNotSync, and the expected log leaves it out but keeps its subclass Sales.
/// </summary>
[DoNotSync] public class Hidden : Report { }
public class Sales : Hidden { }

public class DataSynchronizerTests : ISqlService, IEntityService
{
    string log = "";
    Task objects = Task.CompletedTask;

    void Log(Type[] types) => log += string.Join(",", types.Select(t => t.Name)) + ";";
    public void SetSystemTypes(Type[] types) => Log(types);
    public void SetTypes(Type[] types) => Log(types);
    public void SetReportTypes(Type[] types) => Log(types);
    public Task CreateObjects() { log += "objects;"; return objects; }
    /// <summary>
    /// Task.Run writes the settings entry later, so the expected log holds only if Run waits for
    /// the returned task.
    /// </summary>
    public Task GenerateDefaultSettings(IEntityService entity) { Thread.Sleep(300); return Task.Run(() => log += $"settings {entity == this};"); }

    [Fact]
    public void RunSyncsTypesThenObjectsThenSettings()
    {
        new DataSynchronizer(this, this).Run();
        Assert.Equal("Setting;Customer;Sales;objects;settings True;", log);
        // A faulted object-creation task must make Run throw.
        objects = Task.FromException(new Exception());
        Assert.Throws<Exception>(() => new DataSynchronizer(this, this).Run());
    }

    [Fact]
    public void RunWithoutSyncOnlyHandsOverTypes()
    {
        new DataSynchronizer(this, this).Run(false);
        Assert.Equal("Setting;Customer;Sales;", log);
    }
}
