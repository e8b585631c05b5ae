/*
 * Input to create or update a request; its validator requires Requester and Branch, limits Title
 * to 500 characters and checks RequestType.
 */
using Melteria.Masterdata.Enums;
using Melteria.RequestsPortal.Args;

namespace Melteria.RequestsPortal.Requests;

public class CreateUpdateRequestDto
{
    public string? Title { get; set; }
    public LookupArgs? Requester { get; set; }
    public LookupArgs? Branch { get; set; }
    public RequestType RequestType { get; set; }
    public Priority Priority { get; set; }
}
