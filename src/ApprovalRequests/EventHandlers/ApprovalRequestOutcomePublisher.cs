/*
 * Listens for local approval-outcome events and republishes them on the distributed event bus as a
 * transfer object specific to the new status. HandleEventAsync drops events that lack a source
 * reference or a source module. It maps Approved, Rejected and Suspended to their own ETO types,
 * each carrying the shared identifiers plus fields specific to that status. Publishing waits until
 * the unit of work completes and goes through the outbox, so the message is stored with the
 * current unit of work rather than sent at once.
 */
using Melteria.RequestsPortal.ApprovalRequests.Events;
using Melteria.RequestsPortal.ApprovalRequests.Etos;
using Melteria.RequestsPortal.Enums;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;

namespace Melteria.RequestsPortal.ApprovalRequests.EventHandlers;

/// <summary>
/// Translates internal ApprovalRequestOutcomeEvent into module-specific ETOs
/// and publishes them via the distributed event bus
/// </summary>
public class ApprovalRequestOutcomePublisher :
    ILocalEventHandler<ApprovalRequestOutcomeEvent>,
    ITransientDependency
{
    private readonly IDistributedEventBus _distributedEventBus;

    public ApprovalRequestOutcomePublisher(IDistributedEventBus distributedEventBus)
    {
        _distributedEventBus = distributedEventBus;
    }

    public async Task HandleEventAsync(ApprovalRequestOutcomeEvent eventData)
    {
        // Only publish if both the source reference and the source module are set
        if (!eventData.SourceReferenceId.HasValue || string.IsNullOrWhiteSpace(eventData.SourceModule))
        {
            return;
        }

        // Any status other than these three maps to null, so nothing is published for it.
        object? eto = eventData.NewStatus switch
        {
            ApprovalStatusEnum.Approved => new ApprovalRequestApprovedEto
            {
                TenantId           = eventData.TenantId,
                ApprovalRequestId  = eventData.ApprovalRequestId,
                SourceModule       = eventData.SourceModule,
                SourceReferenceId  = eventData.SourceReferenceId,
                ApproverId         = eventData.ApproverId,
                ApprovalNotes      = eventData.ApprovalNotes,
            },
            ApprovalStatusEnum.Rejected => new ApprovalRequestRejectedEto
            {
                TenantId           = eventData.TenantId,
                ApprovalRequestId  = eventData.ApprovalRequestId,
                SourceModule       = eventData.SourceModule,
                SourceReferenceId  = eventData.SourceReferenceId,
                Reason             = eventData.Reason,
                Comment            = eventData.Comment,
            },
            ApprovalStatusEnum.Suspended => new ApprovalRequestSuspendedEto
            {
                TenantId              = eventData.TenantId,
                ApprovalRequestId     = eventData.ApprovalRequestId,
                SourceModule          = eventData.SourceModule,
                SourceReferenceId     = eventData.SourceReferenceId,
                Comment               = eventData.Comment,
            },
            _ => null,
        };

        if (eto != null)
        {
            // The runtime type is passed because the static type here is object; routing by the
            // declared type would lose the concrete ETO type that subscribers listen for.
            await _distributedEventBus.PublishAsync(eto.GetType(), eto, onUnitOfWorkComplete: true, useOutbox: true);
        }
    }
}
