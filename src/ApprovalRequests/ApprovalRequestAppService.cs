/*
 * Approval request application service, resolved through IApprovalRequestAppService.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class ApprovalRequestAppService : RequestsPortalAppService, IApprovalRequestAppService
{
}
