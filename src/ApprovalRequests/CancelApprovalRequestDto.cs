/*
 * Cancellation input: reason up to 500 characters and a required comment.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class CancelApprovalRequestDto
{
    public string? Reason { get; set; }
    public string? Comment { get; set; }
}
