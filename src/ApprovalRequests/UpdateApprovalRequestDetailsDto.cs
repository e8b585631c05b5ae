/*
 * Edits an approval request's details, adding a policy number and carrying no files. Its validator
 * requires the patient ID, limits the policy number to 100 characters, checks the priority enum
 * and how far ahead the request date lies.
 */
using Melteria.Masterdata.Enums;

namespace Melteria.RequestsPortal.ApprovalRequests;

public class UpdateApprovalRequestDetailsDto
{
    public string? PatientName { get; set; }
    public string? PatientId { get; set; }
    public string? PatientMobileNumber { get; set; }
    public Guid InsuranceProviderId { get; set; }
    public string? PolicyNumber { get; set; }
    public Guid ReferringPhysicianId { get; set; }
    public VisitType VisitType { get; set; }
    public Priority Priority { get; set; }
    public DateTime RequestDate { get; set; }
    public string? Notes { get; set; }
}
