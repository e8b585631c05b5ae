using Melteria.RequestsPortal.Requests;

namespace Melteria.RequestsPortal.Notifications;

/// <summary>
/// Notifies about a newly created request
/// </summary>
public interface IRequestCreatedNotifier
{
    /// <summary>
    /// Called with the request entity once it has been created.
    /// </summary>
    Task NotifyAsync(RequestEntity request);
}
