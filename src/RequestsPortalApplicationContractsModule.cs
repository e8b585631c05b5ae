/*
 * ABP module for the application contracts; it configures nothing itself.
 */
using Volo.Abp.Modularity;

namespace Melteria.RequestsPortal;

public class RequestsPortalApplicationContractsModule : AbpModule
{
}
