/*
 * Request application service, resolved through IRequestAppService.
 */
namespace Melteria.RequestsPortal.Requests;

public class RequestAppService : RequestsPortalAppService, IRequestAppService
{
}
