/*
 * Runs the module's FluentValidation validators as resolved from the started application. Validate
 * looks up IValidator of the DTO's runtime type and returns the error messages in order. For each
 * of fourteen DTOs, the Inputs theory gives an input that breaks several rules with the exact
 * messages expected, plus an input that must pass. The facts then pin file extension matching, the
 * document limit, blank optional fields, when dates are judged, and nameless files.
 */
using FluentValidation;
using Melteria.Masterdata.Enums;
using Melteria.RequestsPortal.ApprovalRequests;
using Melteria.RequestsPortal.Args;
using Melteria.RequestsPortal.Requests;
using Xunit;

namespace Melteria.RequestsPortal.Tests;

public class ValidatorTests(ApplicationFixture fixture) : IClassFixture<ApplicationFixture>
{
    /// <summary>
    /// One random Guid shared by every required ID and file in the data, so ID rules pass wherever
    /// it is given; it is static because the static Inputs uses it.
    /// </summary>
    private static readonly Guid Id = Guid.NewGuid();
    /// <summary>
    /// One character over the 1000 character limits on notes and comments.
    /// </summary>
    private static readonly string Long1001 = new('x', 1001);

    /// <summary>
    /// Each name becomes a FileDto with the shared Id, so only the name is tested; null names are
    /// kept as given.
    /// </summary>
    private static List<FileDto> Files(params string?[] names) =>
        names.Select(name => new FileDto { Id = Id, Name = name }).ToList();

    /// <summary>
    /// The DTO arrives as object, so the validator type is built from its runtime type;
    /// GetRequiredService throws if none is registered.
    /// </summary>
    private string[] Validate(object dto)
    {
        var validator = (IValidator)fixture.Get(typeof(IValidator<>).MakeGenericType(dto.GetType()));
        return Messages(validator, dto);
    }

    /// <summary>
    /// The non-generic Validate takes a ValidationContext of object; messages come back in the
    /// validator's rule order, which Assert.Equal also compares.
    /// </summary>
    private static string[] Messages(IValidator validator, object dto) =>
        validator.Validate(new ValidationContext<object>(dto)).Errors.Select(error => error.ErrorMessage).ToArray();

    /// <summary>
    /// Each row holds an input that breaks several rules, the messages expected in rule order, and
    /// a valid input of the same type. Enum values cast from 9 lie outside every declared member, 0
    /// to 2, so they fail the enum checks; six files exceed the five allowed; a RequestDate three
    /// days ahead is too far. The two file type messages differ: the create one omits DOC, while
    /// rejection accepts letter.doc.
    /// </summary>
    public static TheoryData<object, string[], object> Inputs => new()
    {
        {
            new CreateApprovalRequestDto { PatientId = "P1", ReferringPhysicianId = Id, VisitType = (VisitType)9, RequestDate = DateTime.UtcNow, AttachedFiles = Files("scan.exe") },
            ["The patient name is required.", "The insurance provider is required.", "The visit type is not valid.", "Supporting documents must be PDF, JPG, JPEG, PNG or DOCX files."],
            new CreateApprovalRequestDto { PatientName = "Ann", PatientId = "P1", InsuranceProviderId = Id, ReferringPhysicianId = Id, RequestDate = DateTime.UtcNow, AttachedFiles = Files("scan.docx") }
        },
        {
            new UpdateApprovalRequestDetailsDto { PatientName = "Ann", InsuranceProviderId = Id, PolicyNumber = new string('x', 101), ReferringPhysicianId = Id, Priority = (Priority)9, RequestDate = DateTime.UtcNow.AddDays(3) },
            ["The patient ID is required.", "The policy number must not exceed 100 characters.", "The priority is not valid.", "The request date cannot be in the future."],
            new UpdateApprovalRequestDetailsDto { PatientName = "Ann", PatientId = "P1", InsuranceProviderId = Id, PolicyNumber = "PN-1", ReferringPhysicianId = Id, RequestDate = DateTime.UtcNow }
        },
        {
            new ApproveApprovalRequestDto { ApprovalExpiryDate = DateTime.UtcNow.AddDays(-1), InsuranceValue = -1 },
            ["The approval expiry date must be in the future.", "The insurance value must not be negative.", "At least one approval document is required."],
            new ApproveApprovalRequestDto { ApprovalExpiryDate = DateTime.UtcNow.AddDays(30), InsuranceValue = 0, PatientValue = 10, ApprovalNotes = "ok", ApprovalDocuments = Files("scan.pdf") }
        },
        {
            new RejectApprovalRequestDto { Comment = Long1001, RejectionDocuments = [new FileDto { Name = "scan.pdf" }] },
            ["A rejection reason is required.", "The comment must not exceed 1000 characters.", "Each file must have an ID."],
            new RejectApprovalRequestDto { Reason = "Not covered", Comment = "See policy", RejectionDocuments = Files("letter.doc") }
        },
        {
            new CancelApprovalRequestDto { Reason = new string('x', 501), Comment = "" },
            ["The cancellation reason must not exceed 500 characters.", "A comment is required."],
            new CancelApprovalRequestDto { Reason = "Duplicate", Comment = "Raised twice" }
        },
        { new SuspendApprovalRequestDto { Comment = " " }, ["A comment is required."], new SuspendApprovalRequestDto { Comment = "Awaiting lab results" } },
        {
            new UnsuspendApprovalRequestDto { SupportingDocuments = Files("scan.exe") },
            ["A comment is required.", "Only PDF, DOC, DOCX, JPG, JPEG and PNG files are allowed."],
            new UnsuspendApprovalRequestDto { Comment = "Results in", SupportingDocuments = Files("lab.png") }
        },
        {
            new CreateExtensionDto { ExtensionDate = DateTime.UtcNow.AddDays(-1), PatientValue = -1, Documents = Files("a.pdf", "b.pdf", "c.pdf", "d.pdf", "e.pdf", "f.pdf") },
            ["The extension date must be in the future.", "A justification is required.", "The patient value must not be negative.", "Too many documents: at most 5 may be attached, or 10 when approving a request."],
            new CreateExtensionDto { ExtensionDate = DateTime.UtcNow.AddDays(7), Justification = "Longer stay", Documents = Files("report.jpeg") }
        },
        { new ApproveExtensionDto { ApprovalNotes = Long1001 }, ["Approval notes must not exceed 1000 characters."], new ApproveExtensionDto { ApprovalNotes = "ok" } },
        {
            new RejectExtensionDto { Reason = new string('x', 501), Documents = Files("a.pdf", "b.pdf", "c.pdf", "d.pdf", "e.pdf", "f.pdf") },
            ["The rejection reason must not exceed 500 characters.", "A comment is required.", "At most 5 rejection documents may be attached."],
            new RejectExtensionDto { Reason = "Not covered", Comment = "See policy" }
        },
        {
            new CancelExtensionDto { Comment = Long1001 },
            ["A cancellation reason is required.", "The comment must not exceed 1000 characters."],
            new CancelExtensionDto { Reason = "Discharged", Comment = "No longer needed" }
        },
        { new SuspendExtensionDto { Comment = Long1001 }, ["The comment must not exceed 1000 characters."], new SuspendExtensionDto { Comment = "On hold" } },
        { new UnsuspendExtensionDto(), ["A comment is required."], new UnsuspendExtensionDto { Comment = "Resumed" } },
        {
            new CreateUpdateRequestDto { Title = new string('x', 501), Branch = new LookupArgs(), RequestType = (RequestType)9 },
            ["The request title must not exceed 500 characters.", "The requester is required.", "The branch is required.", "The request type is not valid."],
            new CreateUpdateRequestDto { Title = "New scanner", Requester = new LookupArgs { Id = Id }, Branch = new LookupArgs { Id = Id } }
        },
    };

    /// <summary>
    /// The invalid input must give exactly the listed messages, no more and in no other order, and
    /// the valid input none, so a rule that fires too broadly fails too.
    /// </summary>
    [Theory]
    [MemberData(nameof(Inputs))]
    public void Each_validator_reports_the_texts_of_the_rules_broken(object invalid, string[] expected, object valid)
    {
        Assert.Equal(expected, Validate(invalid));
        Assert.Empty(Validate(valid));
    }

    [Fact]
    public void File_type_is_judged_by_the_end_of_the_name_ignoring_case()
    {
        // Scan.PDF passes, so case is ignored; scan.pdf.exe fails, so only the final extension
        // counts, not a .pdf earlier in the name.
        Assert.Empty(Validate(new ApproveApprovalRequestDto { ApprovalDocuments = Files("Scan.PDF") }));
        Assert.Equal(["Only PDF, DOC, DOCX, JPG, JPEG and PNG files are allowed."],
            Validate(new ApproveApprovalRequestDto { ApprovalDocuments = Files("scan.pdf.exe") }));
    }

    [Fact]
    public void Document_count_at_the_limit_passes_and_one_over_fails()
    {
        // Eleven names: the first ten meet the approval limit of 10 and pass, while all eleven
        // give the single count message; for extensions, the Inputs row with six files already
        // fails.
        var names = Enumerable.Range(1, 11).Select(i => $"scan{i}.pdf").ToArray();
        Assert.Empty(Validate(new ApproveApprovalRequestDto { ApprovalDocuments = Files(names[..10]) }));
        Assert.Equal(["Too many documents: at most 5 may be attached, or 10 when approving a request."],
            Validate(new ApproveApprovalRequestDto { ApprovalDocuments = Files(names) }));
    }

    [Fact]
    public void Optional_fields_left_blank_are_skipped()
    {
        // Null expiry and amounts and whitespace-only notes pass for approvals; for an extension
        // an empty document list passes, whereas an approval needs at least one document.
        Assert.Empty(Validate(new ApproveApprovalRequestDto { ApprovalNotes = "   ", ApprovalDocuments = Files("scan.pdf") }));
        Assert.Empty(Validate(new CreateExtensionDto { ExtensionDate = DateTime.UtcNow.AddDays(1), Justification = "j", Documents = [] }));
    }

    [Fact]
    public async Task A_kept_validator_judges_dates_against_the_time_of_validation()
    {
        // Each validator is resolved once and used after a 500 ms pause, so the checks must read
        // the clock at each Validate call and not when the validator was built.
        var approve = fixture.Get<IValidator<ApproveApprovalRequestDto>>();
        var create = fixture.Get<IValidator<CreateApprovalRequestDto>>();
        var update = fixture.Get<IValidator<UpdateApprovalRequestDetailsDto>>();
        var built = DateTime.UtcNow;
        // An expiry 250 ms after build time has already passed when validated 500 ms later, so it
        // must fail.
        var expiring = new ApproveApprovalRequestDto { ApprovalExpiryDate = built.AddMilliseconds(250), ApprovalDocuments = Files("scan.pdf") };
        // One day and 250 ms after build time, but under a day ahead at validation time; the
        // create and update checks must accept it.
        var requestDate = built.AddDays(1).AddMilliseconds(250);
        await Task.Delay(500);

        Assert.Equal(["The approval expiry date must be in the future."], Messages(approve, expiring));
        Assert.Empty(Messages(create, new CreateApprovalRequestDto { PatientName = "Ann", PatientId = "P1", InsuranceProviderId = Id, ReferringPhysicianId = Id, RequestDate = requestDate }));
        Assert.Empty(Messages(update, new UpdateApprovalRequestDetailsDto { PatientName = "Ann", PatientId = "P1", InsuranceProviderId = Id, ReferringPhysicianId = Id, RequestDate = requestDate }));
    }

    [Fact]
    public void A_nameless_document_on_resumption_reports_FileNameRequired()
    {
        // Files([null]) yields one FileDto with the shared Id and a null name; the comment is
        // valid, so only the name rule reports, with no file type message as well.
        Assert.Equal(["Each file must have a name."],
            Validate(new UnsuspendApprovalRequestDto { Comment = "Resumed", SupportingDocuments = Files([null]) }));
    }
}
