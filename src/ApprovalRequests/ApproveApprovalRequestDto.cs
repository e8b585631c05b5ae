/*
 * Approval input: optional expiry date, amounts and notes, plus approval documents that start as
 * an empty list.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class ApproveApprovalRequestDto
{
    public DateTime? ApprovalExpiryDate { get; set; }
    public decimal? InsuranceValue { get; set; }
    public decimal? PatientValue { get; set; }
    public string? ApprovalNotes { get; set; }
    public List<FileDto> ApprovalDocuments { get; set; } = [];
}
