/*
 * ABP module for the domain layer; it adds no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Melteria.RequestsPortal;

public class RequestsPortalDomainModule : AbpModule
{
}
