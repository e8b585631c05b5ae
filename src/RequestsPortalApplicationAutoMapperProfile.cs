using AutoMapper;

namespace Melteria.RequestsPortal;

/// <summary>
/// Holds no maps yet; AddMaps in the module scans this assembly and picks up this profile and any
/// new Profile classes.
/// </summary>
public class RequestsPortalApplicationAutoMapperProfile : Profile
{
    public RequestsPortalApplicationAutoMapperProfile()
    {
        /* You can configure your AutoMapper mapping configuration here.
         * Alternatively, you can split your mapping configurations
         * into multiple profile classes for a better organization. */
    }
}
