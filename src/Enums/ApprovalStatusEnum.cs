/*
 * Approval request states; Pending is 0, so it is the default.
 */
namespace Melteria.RequestsPortal.Enums;

public enum ApprovalStatusEnum
{
    Pending = 0,
    Approved = 1,
    Rejected = 2,
    Cancelled = 3,
    Suspended = 4
}
