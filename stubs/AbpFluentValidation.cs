// Stand-in for Volo.Abp.FluentValidation (no registry here serves it): registers every validator
// in the assemblies of the application's modules, transient, through
// FluentValidation.DependencyInjectionExtensions.
using System.Reflection;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.FluentValidation;

public class AbpFluentValidationModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Added before any module's ConfigureServices, so that every module's assembly is scanned.
        context.Services.AddConventionalRegistrar(new AbpFluentValidationConventionalRegistrar());
    }
}

public class AbpFluentValidationConventionalRegistrar : ConventionalRegistrarBase
{
    public override void AddAssembly(IServiceCollection services, Assembly assembly)
    {
        services.AddValidatorsFromAssembly(assembly, ServiceLifetime.Transient);
    }

    public override void AddType(IServiceCollection services, Type type)
    {
    }
}
