/*
 * Rejection input: required reason, comment up to 1000 characters, optional documents.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class RejectApprovalRequestDto
{
    public string? Reason { get; set; }
    public string? Comment { get; set; }
    public List<FileDto>? RejectionDocuments { get; set; }
}
