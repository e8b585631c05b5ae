/*
 * Gives each xUnit test class that uses it one started application: InitializeAsync builds and
 * initialises it before any test, Get resolves services from its root provider, and DisposeAsync
 * shuts it down before disposing it.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Xunit;

namespace Melteria.RequestsPortal.Tests;

/// <summary>Starts the application from RequestsPortalApplicationModule, as the host does.</summary>
public class ApplicationFixture : IAsyncLifetime
{
    /// <summary>
    /// Assigned in InitializeAsync, which xUnit runs before any test calls Get.
    /// </summary>
    private IAbpApplicationWithInternalServiceProvider _application = null!;

    public T Get<T>() where T : notnull => _application.ServiceProvider.GetRequiredService<T>();

    public object Get(Type type) => _application.ServiceProvider.GetRequiredService(type);

    public async Task InitializeAsync()
    {
        _application = await AbpApplicationFactory.CreateAsync<RequestsPortalApplicationModule>();
        await _application.InitializeAsync();
    }

    public async Task DisposeAsync()
    {
        await _application.ShutdownAsync();
        _application.Dispose();
    }
}
