using Domain.External.Dtos.BankStatements;
using MediatR;

namespace Application.Handlers.Commands.BankStatements;

/// <summary>
/// Command to create a new bank statement record in the system.
/// </summary>
/// <param name="BankStatement">The bank statement data transfer object.</param>
public record CreateBankStatementCommand(CreateBankStatementDto BankStatement) : IRequest<long>;
