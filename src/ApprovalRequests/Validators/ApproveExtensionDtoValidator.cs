/*
 * Caps the notes of an extension approval at 1000 characters, taking the error text from the
 * injected localizer.
 */
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

/// <summary>
/// Validates extension approval data:
/// - ApprovalNotes max length
/// </summary>
public class ApproveExtensionDtoValidator : AbstractValidator<ApproveExtensionDto>
{
    public ApproveExtensionDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        // Null or whitespace-only notes skip the length check because the When condition applies
        // to all validators.
        RuleFor(x => x.ApprovalNotes)
            .MaximumLength(1000)
            .When(x => !string.IsNullOrWhiteSpace(x.ApprovalNotes), ApplyConditionTo.AllValidators)
            .WithMessage(_ => localizer["ApprovalNotesMaxLength"]);
    }
}
