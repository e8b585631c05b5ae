/*
 * Checks a rejection of an extension: the reason and the comment must be non-blank and
 * length-capped, and attached documents are limited to five, each needing an id and a name with an
 * allowed extension. Messages are resolved through the injected localizer.
 */
using System;
using System.Linq;
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

public class RejectExtensionDtoValidator : AbstractValidator<RejectExtensionDto>
{
    private static readonly string[] AllowedFileExtensions = [".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png"];

    public RejectExtensionDtoValidator(IStringLocalizer<RequestsPortalResource> localizer)
    {
        RuleFor(x => x.Reason)
            .NotEmpty().WithMessage(_ => localizer["RejectReasonRequired"])
            .MaximumLength(500).WithMessage(_ => localizer["RejectReasonMaxLength"]);

        RuleFor(x => x.Comment)
            .NotEmpty().WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000).WithMessage(_ => localizer["CommentMaxLength"]);

                // A null Documents list passes; only a list of more than five entries fails.
                RuleFor(x => x.Documents)
            .Must(docs => docs == null || docs.Count <= 5)
            .WithMessage(_ => localizer["MaxRejectionDocumentsExceeded"]);

        // Each document is checked separately, and only when the list is non-empty.
        RuleForEach(x => x.Documents)
            .ChildRules(doc =>
            {
                doc.RuleFor(d => d.Id).NotEmpty().WithMessage(_ => localizer["FileIdRequired"]);
                // The extension match ignores case, so "a.DOCX" passes but "a.docx.zip" fails.
                doc.RuleFor(d => d.Name).NotEmpty()
                    .WithMessage(_ => localizer["FileNameRequired"])
                    .Must(name => name != null && AllowedFileExtensions.Any(ext => name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
                    .WithMessage(_ => localizer["InvalidFileType"]);
            })
            .When(x => x.Documents != null && x.Documents.Count > 0);
    }
}
