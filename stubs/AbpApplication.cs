// Stand-in for Volo.Abp.Ddd.Application (no registry here serves it): the module and the base
// application service, with only the members that this project uses.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule
    {
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService
    {
    }

    public abstract class ApplicationService : IApplicationService
    {
        /// <summary>The localization resource that the service's texts come from.</summary>
        protected Type? LocalizationResource { get; set; }

        /// <summary>The module whose object mapper the service maps with.</summary>
        protected Type? ObjectMapperContext { get; set; }
    }
}
