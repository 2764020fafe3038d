using System.Data;
using Application.Abstractions.EntityRepositories.Bank;
using Application.Abstractions.EntityRepositories.Currency;
using Application.Dapper;
using Dapper;
using Domain.External.Dtos.Bank;
using Domain.External.Dtos.Currency;

namespace Infrastructure.EntityRepositories.Bank
{
    public class BankListRepository(IDapperFactory dapper) : IBankListRepository
    {
        public Task<IReadOnlyList<BankListDto>> GetBankListsAsync(CancellationToken cancellationToken = default) =>
            dapper.GetAllAsync<BankListDto>(@"SELECT [BankCode],[BankName] FROM [Reconciliation].[Bank]",
                new DynamicParameters(), commandType: CommandType.Text);
    }

    public class BankTypeListRepository(IDapperFactory dapper) : IBankTypeListRepository
    {
        public Task<IReadOnlyList<BankTypeListDto>> GetBankTypeListsAsync(CancellationToken cancellationToken = default) =>
            dapper.GetAllAsync<BankTypeListDto>(@"SELECT [Code],[Name] FROM [Reconciliation].[BankType]",
                new DynamicParameters(), commandType: CommandType.Text);
    }

    public class ElementCategoryRepository(IDapperFactory dapper) : IElementCategoryRepository
    {
        public Task<IReadOnlyList<ElementCategoryListDto>> GetElementCategoryAsync(CancellationToken cancellationToken = default) =>
            dapper.GetAllAsync<ElementCategoryListDto>(
                @"SELECT [ElementCategoryID],[ElementCategoryName] FROM [Reconciliation].[ElementCategory]",
                new DynamicParameters(), commandType: CommandType.Text);
    }

    public class CurrencyRepository(IDapperFactory dapper) : ICurrencyRepository
    {
        public Task<IReadOnlyList<CurrencyDto>> GetCurrenciesAsync(CancellationToken cancellationToken = default) =>
            dapper.GetAllAsync<CurrencyDto>(@"SELECT [CurrencyId],[CurrencyCode],[CurrencyName] FROM [Reconciliation].[Currency]",
                new DynamicParameters(), commandType: CommandType.Text);
    }
}
