namespace Melteria.RequestsPortal.Args;

/// <summary>
/// Points at an entity of another module, such as the requester or the branch of a request.
/// </summary>
public class LookupArgs
{
    public Guid Id { get; set; }
}
