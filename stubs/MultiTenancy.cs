// Stand-in for Volo.Abp.MultiTenancy: the tenant an entity belongs to, and the current tenant,
// changed for a scope that ends when the returned object is disposed and flows with async calls.
using System;
using System.Threading;

namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
    Guid? TenantId { get; }
}

public interface ICurrentTenant
{
    Guid? Id { get; }

    IDisposable Change(Guid? id);
}

public class CurrentTenant : ICurrentTenant
{
    private static readonly AsyncLocal<Guid?> CurrentId = new();

    public Guid? Id => CurrentId.Value;

    public IDisposable Change(Guid? id)
    {
        var previous = CurrentId.Value;
        CurrentId.Value = id;
        return new DisposeAction(() => CurrentId.Value = previous);
    }
}
