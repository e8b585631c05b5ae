/*
 * A file reference by Id and Name; validators judge the name's extension.
 */
namespace Melteria.RequestsPortal.ApprovalRequests;

public class FileDto
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
}
