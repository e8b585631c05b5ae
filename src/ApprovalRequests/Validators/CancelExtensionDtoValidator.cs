/*
 * Requires both a reason and a comment when cancelling an extension, capping them at 500 and 1000
 * characters, with a separate localized message for each failure.
 */
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

/// <summary>
/// Validates extension cancellation data:
/// - Reason required (max 500 chars)
/// - Comment required (max 1000 chars)
/// </summary>
public class CancelExtensionDtoValidator : AbstractValidator<CancelExtensionDto>
{
    public CancelExtensionDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        // NotEmpty rejects null, empty or whitespace-only reasons; a 600-character reason passes
        // NotEmpty and fails only the 500 limit.
        RuleFor(x => x.Reason)
            .NotEmpty()
            .WithMessage(_ => localizer["CancellationReasonRequired"])
            .MaximumLength(500)
            .WithMessage(_ => localizer["CancellationReasonMaxLength"]);

        RuleFor(x => x.Comment)
            .NotEmpty()
            .WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000)
            .WithMessage(_ => localizer["CommentMaxLength"]);
    }
}
