/*
 * MediatR request carrying bank-statement update data; its handler answers with a bool.
 */
namespace Application.Handlers.Commands.BankStatements;

public record UpdateBankStatementCommand(
    Domain.External.Dtos.BankStatements.UpdateBankStatementDto Request
) : MediatR.IRequest<bool>;
