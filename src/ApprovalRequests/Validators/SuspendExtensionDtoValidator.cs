/*
 * Checks a suspension of an extension: the comment must be non-blank and at most 1000 characters,
 * with failure messages taken from the injected localizer.
 */
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

public class SuspendExtensionDtoValidator : AbstractValidator<SuspendExtensionDto>
{
    public SuspendExtensionDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        RuleFor(x => x.Comment)
            .NotEmpty().WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000).WithMessage(_ => localizer["CommentMaxLength"]);
    }
}
