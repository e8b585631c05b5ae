using System;
using System.Linq;
using FluentValidation;
using Microsoft.Extensions.Localization;
using Melteria.RequestsPortal.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

/// <summary>
/// Validates approval request approval data:
/// - Document max limit (10 documents)
/// - File type validation (PDF, DOC, DOCX, JPG, JPEG, PNG only)
/// - File name and ID validation
/// - Optional field range validation
/// </summary>
public class ApproveApprovalRequestDtoValidator : AbstractValidator<ApproveApprovalRequestDto>
{
    /// <summary>
    /// Upper bound for ApprovalDocuments; a list of exactly 10 passes, 11 fails with
    /// MaxSupportingDocumentsExceeded.
    /// </summary>
    private const int MaxDocumentCount = 10;
    /// <summary>
    /// Matched against the end of the file name, ignoring case, so "Scan.PDF" passes and
    /// "scan.pdf.exe" fails.
    /// </summary>
    private static readonly string[] AllowedFileExtensions = { ".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png" };

    /// <summary>
    /// DateTime.UtcNow is read at each validation, so the expiry check compares against the time of
    /// the call.
    /// </summary>
    public ApproveApprovalRequestDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        // Optional field validation: ApprovalExpiryDate must be in future if provided
        RuleFor(x => x.ApprovalExpiryDate)
            .GreaterThan(_ => DateTime.UtcNow)
            .When(x => x.ApprovalExpiryDate.HasValue, ApplyConditionTo.AllValidators)
            .WithMessage(_ => localizer["ApprovalExpiryDateCannotBePast"]);

        // Optional field validation: InsuranceValue must be non-negative if provided
        RuleFor(x => x.InsuranceValue)
            .GreaterThanOrEqualTo(0)
            .When(x => x.InsuranceValue.HasValue, ApplyConditionTo.AllValidators)
            .WithMessage(_ => localizer["InsuranceValueMustBeNonNegative"]);

        // Optional field validation: PatientValue must be non-negative if provided
        RuleFor(x => x.PatientValue)
            .GreaterThanOrEqualTo(0)
            .When(x => x.PatientValue.HasValue, ApplyConditionTo.AllValidators)
            .WithMessage(_ => localizer["PatientValueMustBeNonNegative"]);

        // Optional field validation: ApprovalNotes max length
        RuleFor(x => x.ApprovalNotes)
            .MaximumLength(1000)
            .When(x => !string.IsNullOrWhiteSpace(x.ApprovalNotes), ApplyConditionTo.AllValidators)
            .WithMessage(_ => localizer["ApprovalNotesMaxLength"]);

        // Required field validation: At least one approval document required
        RuleFor(x => x.ApprovalDocuments)
            .NotEmpty()
            .WithMessage(_ => localizer["ApprovalDocumentsRequired"])
            .Must(documents => documents == null || documents.Count <= MaxDocumentCount)
            .WithMessage(_ => localizer["MaxSupportingDocumentsExceeded"]);

        // File list validation
        RuleForEach(x => x.ApprovalDocuments)
            .Must(file => file == null || file.Id != Guid.Empty)
            .WithMessage(_ => localizer["FileIdRequired"])
            .Must(file => file == null || !string.IsNullOrWhiteSpace(file.Name))
            .WithMessage(_ => localizer["FileNameRequired"])
            .Must(file => file == null || file.Name == null || AllowedFileExtensions.Any(ext => file.Name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
            .WithMessage(_ => localizer["InvalidFileType"]);
    }
}
