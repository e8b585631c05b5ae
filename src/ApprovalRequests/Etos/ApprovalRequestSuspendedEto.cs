/*
 * Message the outcome publisher sends on suspension, carrying tenant, request, source and comment.
 */
namespace Melteria.RequestsPortal.ApprovalRequests.Etos;

public class ApprovalRequestSuspendedEto
{
    public Guid? TenantId { get; set; }
    public Guid ApprovalRequestId { get; set; }
    public string? SourceModule { get; set; }
    public Guid? SourceReferenceId { get; set; }
    public string? Comment { get; set; }
}
