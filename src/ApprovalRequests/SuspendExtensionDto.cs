/*
 * Extension suspension input; the comment may not exceed 1000 characters.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class SuspendExtensionDto
{
    public string? Comment { get; set; }
}
