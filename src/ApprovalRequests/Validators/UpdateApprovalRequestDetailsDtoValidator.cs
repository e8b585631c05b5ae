/*
 * Validates edits to an approval request's details. Patient name, patient ID, insurance provider
 * and referring physician are required, and the text fields among them have length caps. Mobile
 * number, policy number and notes are optional but capped when present. Visit type and priority
 * must be defined enum values, and the request date may not run past the one-day allowance.
 */
using FluentValidation;
using Melteria.Masterdata.Enums;
using Melteria.RequestsPortal.Enums;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

public class UpdateApprovalRequestDetailsDtoValidator : AbstractValidator<UpdateApprovalRequestDetailsDto>
{
    public UpdateApprovalRequestDetailsDtoValidator(
        IStringLocalizer<RequestsPortalResource> localizer)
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

        // The When guard skips whitespace-only values, so a string of only spaces passes whatever
        // its length.
        RuleFor(x => x.PatientMobileNumber)
            .MaximumLength(20)
            .WithMessage(_ => localizer["PatientMobileNumberMaxLength"])
            .When(x => !string.IsNullOrWhiteSpace(x.PatientMobileNumber));

        // NotEmpty rejects the property type's default value, so an unset identifier fails here.
        RuleFor(x => x.InsuranceProviderId)
            .NotEmpty()
            .WithMessage(_ => localizer["InsuranceProviderRequired"]);

        RuleFor(x => x.PolicyNumber)
            .MaximumLength(100)
            .WithMessage(_ => localizer["PolicyNumberMaxLength"])
            .When(x => !string.IsNullOrWhiteSpace(x.PolicyNumber));

        RuleFor(x => x.ReferringPhysicianId)
            .NotEmpty()
            .WithMessage(_ => localizer["ReferringPhysicianRequired"]);

        // IsInEnum fails numeric values with no named member, such as an integer cast to the enum.
        RuleFor(x => x.VisitType)
            .IsInEnum()
            .WithMessage(_ => localizer["InvalidVisitType"]);

        RuleFor(x => x.Priority)
            .IsInEnum()
            .WithMessage(_ => localizer["InvalidPriority"]);

        // DateTime.UtcNow is read at each validation. One day of slack lets local dates ahead of
        // UTC pass; a validation at noon UTC accepts dates up to noon UTC the next day.
        RuleFor(x => x.RequestDate)
            .LessThanOrEqualTo(_ => DateTime.UtcNow.AddDays(1))
            .WithMessage(_ => localizer["RequestDateCannotBeFuture"]);

        RuleFor(x => x.Notes)
            .MaximumLength(1000)
            .WithMessage(_ => localizer["NotesMaxLength"])
            .When(x => !string.IsNullOrWhiteSpace(x.Notes));
    }
}
