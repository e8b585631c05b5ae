using System;
using System.Linq;
using Melteria.Masterdata.Enums;
using Melteria.RequestsPortal.Enums;
using FluentValidation;
using Microsoft.Extensions.Localization;
using Melteria.RequestsPortal.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

/// <summary>
/// Validator for CreateApprovalRequestDto.
/// Validates all required fields and constraints for creating a new approval request.
/// </summary>
public class CreateApprovalRequestDtoValidator : AbstractValidator<CreateApprovalRequestDto>
{
    /// <summary>
    /// At most five attachments are accepted; a null collection passes the count rule.
    /// </summary>
    private const int MaxDocumentCount = 5;
    /// <summary>
    /// Matching is by file name suffix, case-insensitive, so "scan.PDF" passes while "scan.pdf.txt"
    /// fails.
    /// </summary>
    private static readonly string[] AllowedFileExtensions = { ".pdf", ".jpg", ".jpeg", ".png", ".docx" };

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateApprovalRequestDtoValidator"/> class.
    /// </summary>
    /// <param name="localizer">The string localizer for localizing validation messages.</param>
    public CreateApprovalRequestDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        RuleFor(x => x.PatientName)
            .NotEmpty()
            .WithMessage(_ => localizer["PatientNameRequired"])
            .MaximumLength(100)
            .WithMessage(_ => localizer["PatientNameMaxLength"]);

        RuleFor(x => x.PatientId)
            .NotEmpty()
            .WithMessage(_ => localizer["PatientIdRequired"])
            .MaximumLength(50)
            .WithMessage(_ => localizer["PatientIdMaxLength"]);

           // Length is checked only when a number is given; null or whitespace passes as optional.
           RuleFor(x => x.PatientMobileNumber)
            .MaximumLength(20)
            .WithMessage(_ => localizer["PatientMobileNumberMaxLength"])
            .When(x => !string.IsNullOrWhiteSpace(x.PatientMobileNumber));

        RuleFor(x => x.InsuranceProviderId)
            .NotEmpty()
            .WithMessage(_ => localizer["InsuranceProviderRequired"]);

        RuleFor(x => x.ReferringPhysicianId)
            .NotEmpty()
            .WithMessage(_ => localizer["ReferringPhysicianRequired"]);

        // IsInEnum rejects integer values cast to the enum that match no defined member.
        RuleFor(x => x.VisitType)
            .IsInEnum()
            .WithMessage(_ => localizer["InvalidVisitType"]);

        RuleFor(x => x.Priority)
            .IsInEnum()
            .WithMessage(_ => localizer["InvalidPriority"]);

        // The limit is read at each validation; one day of slack allows time-zone differences.
        RuleFor(x => x.RequestDate)
            .LessThanOrEqualTo(_ => DateTime.UtcNow.AddDays(1))
            .WithMessage(_ => localizer["RequestDateCannotBeFuture"]);

        // Notes are optional; the 1000-character limit applies only to non-blank text.
        RuleFor(x => x.Notes)
            .MaximumLength(1000)
            .WithMessage(_ => localizer["NotesMaxLength"])
            .When(x => !string.IsNullOrWhiteSpace(x.Notes));

        // Validate documents collection only count 
        RuleFor(x => x.AttachedFiles)
            .Must(files => files == null || files.Count <= MaxDocumentCount)
            .WithMessage(_ => localizer["MaxSupportingDocumentsExceeded"]);

        // Validate each file's name and allowed file type
        RuleForEach(x => x.AttachedFiles)
            .Must(file => file != null && !string.IsNullOrWhiteSpace(file.Name))
            .WithMessage(_ => localizer["FileNameRequired"])
            .Must(file => file == null || file.Name == null || AllowedFileExtensions.Any(ext => 
            file.Name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
            .WithMessage(_ => localizer["InvalidFileTypeForSupportingDocuments"]);
    }
}
