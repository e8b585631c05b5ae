/*
 * Requires a non-empty comment of at most 1000 characters, reporting each failure with a localized
 * message.
 */
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

public class UnsuspendExtensionDtoValidator : AbstractValidator<UnsuspendExtensionDto>
{
    public UnsuspendExtensionDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        RuleFor(x => x.Comment)
            .NotEmpty()
            .WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000)
            .WithMessage(_ => localizer["CommentMaxLength"]);
    }
}
