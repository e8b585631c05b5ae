namespace Melteria.RequestsPortal.Localization;

/// <summary>
/// The texts of the requests portal; IStringLocalizer finds them in RequestsPortalResource.resx
/// beside this class, by its full name.
/// </summary>
public class RequestsPortalResource
{
}
