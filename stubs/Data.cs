// Stand-in for Volo.Abp.Data: the connection string name of a context, and the data filter whose
// disabling lasts until the returned object is disposed and flows with async calls.
using System;
using System.Collections.Immutable;
using System.Threading;

namespace Volo.Abp.Data;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ConnectionStringNameAttribute : Attribute
{
    public string Name { get; }

    public ConnectionStringNameAttribute(string name)
    {
        Name = name;
    }
}

public interface IDataFilter
{
    IDisposable Disable<TFilter>() where TFilter : class;

    bool IsEnabled<TFilter>() where TFilter : class;
}

public class DataFilter : IDataFilter
{
    private static readonly AsyncLocal<ImmutableHashSet<Type>> Disabled = new();

    public IDisposable Disable<TFilter>() where TFilter : class
    {
        var previous = Disabled.Value ?? ImmutableHashSet<Type>.Empty;
        Disabled.Value = previous.Add(typeof(TFilter));
        return new DisposeAction(() => Disabled.Value = previous);
    }

    public bool IsEnabled<TFilter>() where TFilter : class
    {
        return Disabled.Value?.Contains(typeof(TFilter)) != true;
    }
}
