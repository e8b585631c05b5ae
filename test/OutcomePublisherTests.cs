/*
 * Feeds outcome events straight to the publisher and reads what reaches RabbitMQ. A server-named
 * queue, bound to the configured exchange under each eto type's full name, collects the messages,
 * and NextAsync polls it. Approved, Rejected and Suspended outcomes must arrive as their eto
 * carrying exactly the expected fields; a Pending outcome, a whitespace SourceModule and a null
 * SourceReferenceId must send nothing, which a marker sent afterwards shows.
 */
using System.Text.Json;
using Melteria.RequestsPortal.ApprovalRequests.Etos;
using Melteria.RequestsPortal.ApprovalRequests.EventHandlers;
using Melteria.RequestsPortal.ApprovalRequests.Events;
using Melteria.RequestsPortal.Enums;
using Microsoft.Extensions.Configuration;
using RabbitMQ.Client;
using Xunit;

namespace Melteria.RequestsPortal.Tests;

/// <summary>Needs the RabbitMQ server of host/appsettings.json running.</summary>
public class OutcomePublisherTests(ApplicationFixture fixture) : IClassFixture<ApplicationFixture>
{
    /// <summary>
    /// Every field is set, so each strict comparison shows which subset an eto carries; new Guids
    /// on each call keep the outcomes apart.
    /// </summary>
    private static ApprovalRequestOutcomeEvent Outcome(ApprovalStatusEnum status) => new()
    {
        TenantId = Guid.NewGuid(),
        ApprovalRequestId = Guid.NewGuid(),
        SourceModule = "Admissions",
        SourceReferenceId = Guid.NewGuid(),
        NewStatus = status,
        ApproverId = Guid.NewGuid(),
        ApprovalNotes = "Covered in full",
        Reason = "Not covered",
        Comment = "See policy",
    };

    [Fact]
    public async Task Each_outcome_arrives_as_its_eto_and_the_others_send_nothing()
    {
        var configuration = fixture.Get<IConfiguration>();
        var exchange = configuration["RabbitMQ:EventBus:ExchangeName"]!;
        await using var connection = await new ConnectionFactory { HostName = configuration["RabbitMQ:Connections:Default:HostName"]! }.CreateConnectionAsync();
        await using var channel = await connection.CreateChannelAsync();
        // Uses the same type and durability that the bus declares, so the redeclaration is
        // accepted and the exchange exists before binding.
        await channel.ExchangeDeclareAsync(exchange, ExchangeType.Direct, durable: true);
        // Declared without a name, so the server picks one, which is read back from the result.
        var queue = (await channel.QueueDeclareAsync()).QueueName;
        foreach (var etoType in new[] { typeof(ApprovalRequestApprovedEto), typeof(ApprovalRequestRejectedEto), typeof(ApprovalRequestSuspendedEto) })
        {
            // A direct exchange matches the key exactly, so these bindings take only the three eto
            // types.
            await channel.QueueBindAsync(queue, exchange, etoType.FullName!);
        }

        // Up to 50 polls 100 ms apart, about five seconds; each message is acknowledged on receipt
        // and must carry TEto's full name as its key.
        async Task<TEto> NextAsync<TEto>()
        {
            for (var attempt = 0; attempt < 50; attempt++)
            {
                var message = await channel.BasicGetAsync(queue, autoAck: true);
                if (message != null)
                {
                    Assert.Equal(typeof(TEto).FullName, message.RoutingKey);
                    return JsonSerializer.Deserialize<TEto>(message.Body.Span)!;
                }
                await Task.Delay(100);
            }
            throw new TimeoutException("No message arrived.");
        }

        // Called directly rather than through the local event bus.
        var publisher = fixture.Get<ApprovalRequestOutcomePublisher>();
        var approved = Outcome(ApprovalStatusEnum.Approved);
        await publisher.HandleEventAsync(approved);
        // Strict equivalence also fails on any eto property absent from the anonymous object, so
        // Reason and Comment must not appear.
        Assert.Equivalent(new { approved.TenantId, approved.ApprovalRequestId, approved.SourceModule, approved.SourceReferenceId, approved.ApproverId, approved.ApprovalNotes },
            await NextAsync<ApprovalRequestApprovedEto>(), strict: true);

        var rejected = Outcome(ApprovalStatusEnum.Rejected);
        await publisher.HandleEventAsync(rejected);
        Assert.Equivalent(new { rejected.TenantId, rejected.ApprovalRequestId, rejected.SourceModule, rejected.SourceReferenceId, rejected.Reason, rejected.Comment },
            await NextAsync<ApprovalRequestRejectedEto>(), strict: true);

        var suspended = Outcome(ApprovalStatusEnum.Suspended);
        await publisher.HandleEventAsync(suspended);
        Assert.Equivalent(new { suspended.TenantId, suspended.ApprovalRequestId, suspended.SourceModule, suspended.SourceReferenceId, suspended.Comment },
            await NextAsync<ApprovalRequestSuspendedEto>(), strict: true);

        var withoutModule = Outcome(ApprovalStatusEnum.Approved);
        // Whitespace alone counts as no module.
        withoutModule.SourceModule = " ";
        var withoutReference = Outcome(ApprovalStatusEnum.Approved);
        withoutReference.SourceReferenceId = null;
        foreach (var silent in new[] { Outcome(ApprovalStatusEnum.Pending), withoutModule, withoutReference })
        {
            await publisher.HandleEventAsync(silent);
        }

        // The next message is the marker sent after them: the three sent nothing.
        var marker = Outcome(ApprovalStatusEnum.Suspended);
        await publisher.HandleEventAsync(marker);
        // A stray Approved eto would be read first and fail the routing key check in NextAsync.
        Assert.Equal(marker.ApprovalRequestId, (await NextAsync<ApprovalRequestSuspendedEto>()).ApprovalRequestId);
    }
}
