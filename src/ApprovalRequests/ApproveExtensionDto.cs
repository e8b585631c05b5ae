/*
 * Input for approving an extension; its notes may not exceed 1000 characters.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class ApproveExtensionDto
{
    public string? ApprovalNotes { get; set; }
}
