/*
 * Contract for the approval request application service, extending IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Melteria.RequestsPortal.ApprovalRequests;

public interface IApprovalRequestAppService : IApplicationService
{
}
