/*
 * Registers the portal's application layer with ABP: the modules it depends on, an AutoMapper
 * object mapper scoped to this module, and the two request app services. The base app service
 * selects that mapper through its ObjectMapperContext.
 */
using Volo.Abp.AutoMapper;
using Volo.Abp.EventBus.RabbitMq;
using Volo.Abp.FluentValidation;
using Volo.Abp.Identity;
using Dignite.Abp.Notifications;
using Melteria.Shared;
using Melteria.RequestsPortal.ApprovalRequests;
using Melteria.RequestsPortal.Requests;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.Modularity;

namespace Melteria.RequestsPortal;

[DependsOn(
    typeof(sharedApplicationModule),
    typeof(RequestsPortalDomainModule),
    typeof(RequestsPortalApplicationContractsModule),
    typeof(AbpIdentityApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpEventBusRabbitMqModule),
    typeof(AbpAutoMapperModule),
    typeof(AbpFluentValidationModule),
    typeof(DigniteAbpNotificationsModule)
)]
public class RequestsPortalApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<RequestsPortalApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate set, the mapping configurations of this assembly's profiles are
            // checked at startup, so a member left unmapped fails early.
            options.AddMaps<RequestsPortalApplicationModule>(validate: true);
        });

        // Registered as transient, so each resolution creates a new instance.
        context.Services.AddTransient<IApprovalRequestAppService, ApprovalRequestAppService>();
        context.Services.AddTransient<IRequestAppService, RequestAppService>();
    }
}
