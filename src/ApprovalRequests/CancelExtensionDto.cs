/*
 * Extension cancellation input: required reason, comment up to 1000 characters.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class CancelExtensionDto
{
    public string? Reason { get; set; }
    public string? Comment { get; set; }
}
