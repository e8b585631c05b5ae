/*
 * Runs the requests portal back end: builds and initialises the application from
 * RequestsPortalApplicationModule, waits for SIGINT or SIGTERM, then shuts it down.
 */
using System.Runtime.InteropServices;
using Melteria.RequestsPortal;
using Volo.Abp;

using var application = await AbpApplicationFactory.CreateAsync<RequestsPortalApplicationModule>();
await application.InitializeAsync();
Console.WriteLine("Requests portal back end started. Press Ctrl+C to stop.");

var stopped = new TaskCompletionSource();
Action<PosixSignalContext> stop = signal =>
{
    // Setting Cancel stops the default termination, so ShutdownAsync below still runs.
    signal.Cancel = true;
    stopped.TrySetResult();
};
using (PosixSignalRegistration.Create(PosixSignal.SIGINT, stop))
using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop))
{
    await stopped.Task;
}

await application.ShutdownAsync();
Console.WriteLine("Requests portal back end stopped.");
