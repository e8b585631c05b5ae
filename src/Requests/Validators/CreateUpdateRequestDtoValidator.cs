/*
 * Validates a request create/update payload (title, requester, branch and both enum fields),
 * looking up each message through the localizer only when its rule fails.
 */
using FluentValidation;
using Melteria.Masterdata.Enums;
using Melteria.RequestsPortal.Args;
using Microsoft.Extensions.Localization;
using Melteria.RequestsPortal.Localization;

namespace Melteria.RequestsPortal.Requests.Validators
{
    public class CreateUpdateRequestDtoValidator : AbstractValidator<CreateUpdateRequestDto>
    {
        public CreateUpdateRequestDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
        {
            RuleFor(x => x.Title)
                .NotEmpty().WithMessage(_ => localizer["RequestTitleRequired"])
                .MaximumLength(500).WithMessage(_ => localizer["RequestTitleMaxLength"]);

            RuleFor(x => x.Requester).NotNull().WithMessage(_ => localizer["RequestRequesterRequired"]);

            RuleFor(x => x.Branch).NotNull().WithMessage(_ => localizer["RequestBranchRequired"]);

            // Guards Branch.Id against a null Branch; a missing branch and an empty branch id both
            // report the same message key.
            When(x => x.Branch != null, () =>
            {
                RuleFor(x => x.Branch.Id).NotEmpty().WithMessage(_ => localizer["RequestBranchRequired"]);
            });

            // IsInEnum rejects numbers cast to the enum that match no defined member.
            RuleFor(x => x.RequestType).IsInEnum().WithMessage(_ => localizer["RequestTypeInvalid"]);
            RuleFor(x => x.Priority).IsInEnum().WithMessage(_ => localizer["RequestPriorityInvalid"]);
        }
    }
}
