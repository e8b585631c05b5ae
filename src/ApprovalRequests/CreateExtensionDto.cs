/*
 * Extension input: future date, required justification, non-negative amounts, and a capped number
 * of documents.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class CreateExtensionDto
{
    public DateTime ExtensionDate { get; set; }
    public string? Justification { get; set; }
    public decimal? InsuranceValue { get; set; }
    public decimal? PatientValue { get; set; }
    public List<FileDto>? Documents { get; set; }
}
