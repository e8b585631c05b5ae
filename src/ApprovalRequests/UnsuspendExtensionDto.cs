/*
 * Extension resumption input; validation fails when the comment is missing.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class UnsuspendExtensionDto
{
    public string? Comment { get; set; }
}
