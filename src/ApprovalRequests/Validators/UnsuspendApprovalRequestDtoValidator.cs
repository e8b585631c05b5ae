/*
 * Validates an unsuspend request: a required comment of at most 1000 characters, no more than five
 * supporting documents, and a non-empty id, a name and an allowed extension for each document.
 */
using FluentValidation;
using Melteria.RequestsPortal.Localization;
using Microsoft.Extensions.Localization;

namespace Melteria.RequestsPortal.ApprovalRequests.Validators;

public class UnsuspendApprovalRequestDtoValidator : AbstractValidator<UnsuspendApprovalRequestDto>
{
    private const int MaxDocumentCount = 5;

    private static readonly string[] AllowedFileExtensions =
    [
        ".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png"
    ];

    public UnsuspendApprovalRequestDtoValidator(
        IStringLocalizer<RequestsPortalResource> localizer)
    {
        RuleFor(x => x.Comment)
            .NotEmpty()
            .WithMessage(_ => localizer["CommentRequired"])
            .MaximumLength(1000)
            .WithMessage(_ => localizer["CommentMaxLength"]);

        // A null document list passes; only a list of six or more entries fails.
        RuleFor(x => x.SupportingDocuments)
            .Must(documents => documents == null || documents.Count <= MaxDocumentCount)
            .WithMessage(_ => localizer["MaxSupportingDocumentsExceeded"]);

        // Null entries pass every check below. A null name skips the extension rule, since the
        // name rule already reports it. Extensions match case-insensitively, so "scan.PDF" passes
        // and "scan.pdf.exe" fails.
        RuleForEach(x => x.SupportingDocuments)
            .Must(file => file == null || (file.Id != Guid.Empty))
            .WithMessage(_ => localizer["FileIdRequired"])
            .Must(file => file == null || !string.IsNullOrWhiteSpace(file.Name))
            .WithMessage(_ => localizer["FileNameRequired"])
            .Must(file => file == null || file.Name == null || AllowedFileExtensions.Any(ext => file.Name.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
            .WithMessage(_ => localizer["InvalidFileType"]);
    }
}
