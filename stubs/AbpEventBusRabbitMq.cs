// Stand-in for Volo.Abp.EventBus.RabbitMQ (no registry here serves it): a distributed event bus
// that publishes to a RabbitMQ server through RabbitMQ.Client. The host name and the exchange come
// from configuration; the exchange is durable and direct, the routing key is the event type's full
// name, and the body is the event as JSON. This program has no unit of work and no outbox, so the
// bus sends each event at once, whatever onUnitOfWorkComplete and useOutbox say.
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RabbitMQ.Client;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;

namespace Volo.Abp.EventBus.RabbitMq;

public class AbpEventBusRabbitMqModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton<IDistributedEventBus, RabbitMqDistributedEventBus>();
    }
}

public class RabbitMqDistributedEventBus : IDistributedEventBus, IDisposable
{
    private readonly ConnectionFactory _connectionFactory;
    private readonly string _exchangeName;
    private readonly SemaphoreSlim _connectionLock = new(1, 1);
    private IConnection? _connection;

    public RabbitMqDistributedEventBus(IConfiguration configuration)
    {
        _connectionFactory = new ConnectionFactory { HostName = configuration["RabbitMQ:Connections:Default:HostName"]! };
        _exchangeName = configuration["RabbitMQ:EventBus:ExchangeName"]!;
    }

    public async Task PublishAsync(Type eventType, object eventData, bool onUnitOfWorkComplete = true, bool useOutbox = true)
    {
        await using var channel = await (await GetConnectionAsync()).CreateChannelAsync();
        await channel.ExchangeDeclareAsync(_exchangeName, ExchangeType.Direct, durable: true);
        await channel.BasicPublishAsync(_exchangeName, eventType.FullName!, JsonSerializer.SerializeToUtf8Bytes(eventData, eventType));
    }

    private async Task<IConnection> GetConnectionAsync()
    {
        await _connectionLock.WaitAsync();
        try
        {
            return _connection ??= await _connectionFactory.CreateConnectionAsync();
        }
        finally
        {
            _connectionLock.Release();
        }
    }

    public void Dispose()
    {
        _connection?.Dispose();
    }
}
