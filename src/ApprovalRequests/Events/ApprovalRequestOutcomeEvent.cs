using Melteria.RequestsPortal.Enums;

namespace Melteria.RequestsPortal.ApprovalRequests.Events;

/// <summary>
/// Raised on the local event bus when an approval request is decided; the module that raised the
/// request is named by SourceModule and its record by SourceReferenceId.
/// </summary>
public class ApprovalRequestOutcomeEvent
{
    public Guid? TenantId { get; set; }
    public Guid ApprovalRequestId { get; set; }
    public string? SourceModule { get; set; }
    public Guid? SourceReferenceId { get; set; }
    public ApprovalStatusEnum NewStatus { get; set; }
    public Guid? ApproverId { get; set; }
    public string? ApprovalNotes { get; set; }
    public string? Reason { get; set; }
    public string? Comment { get; set; }
}
