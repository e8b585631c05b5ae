using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

/// <summary>
/// Validates approval request cancellation data:
/// - Cancellation reason required (max 500 chars)
/// - Cancellation comment required (max 1000 chars)
/// </summary>
public class CancelApprovalRequestDtoValidator : AbstractValidator<CancelApprovalRequestDto>
{
    /// <summary>
    /// Both fields are required, so null, empty or whitespace-only text fails NotEmpty before the
    /// length limits apply.
    /// </summary>
    public CancelApprovalRequestDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        // Required field validation: Reason
        RuleFor(x => x.Reason)
            .NotEmpty()
            .WithMessage(_ => localizer["CancellationReasonRequired"])
            .MaximumLength(500)
            .WithMessage(_ => localizer["CancellationReasonMaxLength"]);

        // Required field validation: Comment
        RuleFor(x => x.Comment)
            .NotEmpty()
            .WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000)
            .WithMessage(_ => localizer["CommentMaxLength"]);
    }
}
