/*
 * Validates an extension request with FluentValidation: the date must be later than the current
 * UTC time, justification is required and bounded, optional amounts must be non-negative, and at
 * most five documents are allowed. Each document, when any exist, is checked by nested rules for
 * an id and a name with an allowed extension.
 */
using System;
using System.Linq;
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

/// <summary>
/// Validator for CreateExtensionDto.
/// Validates all required fields and constraints for creating an extension request.
/// </summary>
public class CreateExtensionDtoValidator : AbstractValidator<CreateExtensionDto>
{
    /// <summary>
    /// Names are matched by suffix, ignoring case, so "scan.PDF" passes and "scan.pdf.exe" fails.
    /// </summary>
    private static readonly string[] AllowedFileExtensions =
        { ".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png" };

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateExtensionDtoValidator"/> class.
    /// </summary>
    /// <param name="localizer">The string localizer for localizing validation messages.</param>
    public CreateExtensionDtoValidator(
        IStringLocalizer<RequestsPortalResource> localizer
    )
    {
        // NotEmpty rejects the default DateTime, and the lambda reads the clock at each
        // validation, with no slack allowed.
        RuleFor(x => x.ExtensionDate)
            .NotEmpty()
            .WithMessage(_ => localizer["ExtensionDateRequired"])
            .GreaterThan(_ => DateTime.UtcNow)
            .WithMessage(_ => localizer["ExtensionDateMustBeFuture"]);

        RuleFor(x => x.Justification)
            .NotEmpty()
            .WithMessage(_ => localizer["JustificationRequired"])
            .MaximumLength(1000)
            .WithMessage(_ => localizer["JustificationMaxLength"]);

        // A null value skips the check; 0 passes and -0.01 fails.
        RuleFor(x => x.InsuranceValue)
            .GreaterThanOrEqualTo(0)
            .WithMessage(_ => localizer["InsuranceValueMustBeNonNegative"])
            .When(x => x.InsuranceValue.HasValue);

        RuleFor(x => x.PatientValue)
            .GreaterThanOrEqualTo(0)
            .WithMessage(_ => localizer["PatientValueMustBeNonNegative"])
            .When(x => x.PatientValue.HasValue);

        RuleFor(x => x.Documents)
            .Must(docs => docs == null || docs.Count <= 5)
            .WithMessage(_ => localizer["MaxSupportingDocumentsExceeded"]);

        // Without documents the per-item rules are skipped, so a null or empty list is valid.
        RuleForEach(x => x.Documents)
            .ChildRules(doc =>
            {
                doc.RuleFor(d => d.Id)
                    .NotEmpty()
                    .WithMessage(_ => localizer["FileIdRequired"]);

                 // A null name fails only NotEmpty, because the extension check accepts null;
                 // "notes.txt" fails only the extension check.
                 doc.RuleFor(d => d.Name)
                .NotEmpty()
                .WithMessage(_ => localizer["FileNameRequired"])
                .Must(name => name == null || AllowedFileExtensions.Any(ext =>
                name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
                .WithMessage(_ => localizer["InvalidFileType"]);
            })
            .When(x => x.Documents != null && x.Documents.Count > 0);
    }
}
