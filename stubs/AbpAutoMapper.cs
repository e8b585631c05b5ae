// Stand-in for Volo.Abp.AutoMapper (no registry here serves it): hands on to AutoMapper. When the
// application initialises, the maps of each assembly added are built, and those added with
// validate: true are checked, so a map that leaves a member unmapped stops the start.
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton(provider =>
            provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.CreateConfiguration());
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        context.ServiceProvider.GetRequiredService<MapperConfiguration>();
    }
}

public class AbpAutoMapperOptions
{
    private readonly List<Assembly> _assemblies = [];
    private readonly List<Assembly> _validatedAssemblies = [];

    public void AddMaps<TModule>(bool validate = false)
    {
        _assemblies.Add(typeof(TModule).Assembly);
        if (validate)
        {
            _validatedAssemblies.Add(typeof(TModule).Assembly);
        }
    }

    internal MapperConfiguration CreateConfiguration()
    {
        foreach (var assembly in _validatedAssemblies)
        {
            new MapperConfiguration(configuration => configuration.AddMaps(assembly)).AssertConfigurationIsValid();
        }

        return new MapperConfiguration(configuration => configuration.AddMaps(_assemblies));
    }
}

public static class AbpAutoMapperServiceCollectionExtensions
{
    /// <summary>Registers the mapper of the context's module, keyed by the context type.</summary>
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        return services.AddKeyedTransient<IMapper>(typeof(TContext), (provider, _) =>
            provider.GetRequiredService<MapperConfiguration>().CreateMapper(provider.GetService));
    }
}
