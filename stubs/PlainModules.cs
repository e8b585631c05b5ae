// Stand-ins for Volo.Abp.Identity.Application.Contracts, Dignite.Abp.Notifications and the maker's
// Melteria.Shared.Application (no registry here serves them): plain modules that the application
// module depends on.
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity
{
    public class AbpIdentityApplicationContractsModule : AbpModule
    {
    }
}

namespace Dignite.Abp.Notifications
{
    public class DigniteAbpNotificationsModule : AbpModule
    {
    }
}

namespace Melteria.Shared
{
    public class sharedApplicationModule : AbpModule
    {
    }
}
