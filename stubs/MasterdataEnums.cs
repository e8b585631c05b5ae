// Stand-in for the maker's Melteria.Masterdata package (no registry here serves it): the master
// data enums that the requests' DTOs use.
namespace Melteria.Masterdata.Enums;

public enum VisitType
{
    Outpatient = 0,
    Inpatient = 1,
    Emergency = 2
}

public enum Priority
{
    Normal = 0,
    Urgent = 1,
    Emergency = 2
}

public enum RequestType
{
    Approval = 0,
    Extension = 1,
    Inquiry = 2
}
