/*
 * Suspension input; a whitespace-only comment fails as missing.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class SuspendApprovalRequestDto
{
    public string? Comment { get; set; }
}
