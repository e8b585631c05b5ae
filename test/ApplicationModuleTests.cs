/*
 * Checks that the started application resolves both app service interfaces to their classes, and
 * that every AbstractValidator subclass in the module's assembly is registered as IValidator of
 * its DTO.
 */
using FluentValidation;
using Melteria.RequestsPortal.ApprovalRequests;
using Melteria.RequestsPortal.Requests;
using Xunit;

namespace Melteria.RequestsPortal.Tests;

public class ApplicationModuleTests(ApplicationFixture fixture) : IClassFixture<ApplicationFixture>
{
    [Fact]
    public void Registers_the_app_services_and_the_validator_of_each_dto()
    {
        Assert.IsType<ApprovalRequestAppService>(fixture.Get<IApprovalRequestAppService>());
        Assert.IsType<RequestAppService>(fixture.Get<IRequestAppService>());

        // Only direct subclasses count, since BaseType itself must be AbstractValidator<T>.
        var validatorTypes = typeof(RequestsPortalApplicationModule).Assembly.GetTypes()
            .Where(type => type.BaseType is { IsGenericType: true } baseType
                && baseType.GetGenericTypeDefinition() == typeof(AbstractValidator<>))
            .ToList();
        // The count equals the fourteen DTOs that ValidatorTests.Inputs exercises.
        Assert.Equal(14, validatorTypes.Count);
        foreach (var validatorType in validatorTypes)
        {
            var dtoType = validatorType.BaseType!.GetGenericArguments()[0];
            Assert.IsType(validatorType, fixture.Get(typeof(IValidator<>).MakeGenericType(dtoType)));
        }
    }
}
