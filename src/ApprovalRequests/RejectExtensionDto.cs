/*
 * Extension rejection input: required comment, reason up to 500, few documents.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class RejectExtensionDto
{
    public string? Reason { get; set; }
    public string? Comment { get; set; }
    public List<FileDto>? Documents { get; set; }
}
