/*
 * Message the outcome publisher sends on approval, carrying the outcome event's tenant, request,
 * source, approver and notes.
 */
namespace Melteria.RequestsPortal.ApprovalRequests.Etos;

public class ApprovalRequestApprovedEto
{
    public Guid? TenantId { get; set; }
    public Guid ApprovalRequestId { get; set; }
    public string? SourceModule { get; set; }
    public Guid? SourceReferenceId { get; set; }
    public Guid? ApproverId { get; set; }
    public string? ApprovalNotes { get; set; }
}
