/*
 * Abstract base for the portal's application services that sets which localization resource and
 * object-mapper context they use.
 */
using Melteria.RequestsPortal.Localization;
using Volo.Abp.Application.Services;

namespace Melteria.RequestsPortal;

/* Inherit your application services from this class.
 */
public abstract class RequestsPortalAppService : ApplicationService
{
    protected RequestsPortalAppService()
    {
        LocalizationResource = typeof(RequestsPortalResource);
        // Makes ObjectMapper resolve to the mapper this module registers.
        ObjectMapperContext = typeof(RequestsPortalApplicationModule);

    }
}
