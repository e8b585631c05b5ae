/*
 * Resumption input: required comment; supporting files need names and allowed extensions.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class UnsuspendApprovalRequestDto
{
    public string? Comment { get; set; }
    public List<FileDto>? SupportingDocuments { get; set; }
}
