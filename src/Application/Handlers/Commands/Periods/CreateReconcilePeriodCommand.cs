using Domain.External.Dtos.Periods;
using MediatR;
using SharedKernel;

namespace Application.Handlers.Commands.Periods;

/// <summary>
/// Command to create a new reconciled period in the financial system.
/// </summary>
/// <param name="Request">The period creation request data transfer object containing period details.</param>
public record CreateReconcilePeriodCommand(CreateReconcilePeriodDto Request) : IRequest<MessageClass<CreateReconcilePeriodResponseDto>>;
