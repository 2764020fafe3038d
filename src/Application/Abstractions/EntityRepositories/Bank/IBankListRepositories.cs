/*
 * Reads the reference lists of banks, bank types and element categories as DTOs.
 */
using Domain.External.Dtos.Bank;

namespace Application.Abstractions.EntityRepositories.Bank;

public interface IBankListRepository
{
    Task<IReadOnlyList<BankListDto>> GetBankListsAsync(CancellationToken cancellationToken = default);
}

public interface IBankTypeListRepository
{
    Task<IReadOnlyList<BankTypeListDto>> GetBankTypeListsAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Element categories answer ElementCategoryListDto rows, each with a long id and a name.
/// </summary>
public interface IElementCategoryRepository
{
    Task<IReadOnlyList<ElementCategoryListDto>> GetElementCategoryAsync(CancellationToken cancellationToken = default);
}
