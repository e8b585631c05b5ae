/*
 * Contract for the request application service, extending IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Melteria.RequestsPortal.Requests;

public interface IRequestAppService : IApplicationService
{
}
