/*
 * Checks a rejection of an approval request: the reason and the comment must be non-blank and
 * length-capped, and attached rejection documents are limited to five, each needing an id and a
 * name with an allowed extension. Failure messages come from the injected localizer.
 */
using System;
using System.Linq;
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

public class RejectApprovalRequestDtoValidator : AbstractValidator<RejectApprovalRequestDto>
{
    private static readonly string[] AllowedFileExtensions = [".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png"];

    public RejectApprovalRequestDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        RuleFor(x => x.Reason)
            .NotEmpty().WithMessage(_ => localizer["RejectReasonRequired"])
            .MaximumLength(500).WithMessage(_ => localizer["RejectReasonMaxLength"]);

        RuleFor(x => x.Comment)
            .NotEmpty().WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000).WithMessage(_ => localizer["CommentMaxLength"]);

                // A null list passes this check; six documents fail it, while five pass.
                RuleFor(x => x.RejectionDocuments)
            .Must(docs => docs == null || docs.Count <= 5)
            .WithMessage(_ => localizer["MaxRejectionDocumentsExceeded"]);

        // Per-document rules run only when the list holds at least one entry.
        RuleForEach(x => x.RejectionDocuments)
            .ChildRules(doc =>
            {
                doc.RuleFor(d => d.Id).NotEmpty().WithMessage(_ => localizer["FileIdRequired"]);
                // The name must end with a listed extension, ignoring case, so "scan.PNG" passes
                // while "scan.png.exe" and "pdf" fail.
                doc.RuleFor(d => d.Name).NotEmpty()
                    .WithMessage(_ => localizer["FileNameRequired"])
                    .Must(name => name != null && AllowedFileExtensions.Any(ext => name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
                    .WithMessage(_ => localizer["InvalidFileType"]);
            })
            .When(x => x.RejectionDocuments != null && x.RejectionDocuments.Count > 0);
    }
}
