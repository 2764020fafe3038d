/*
 * Reads every transaction type's code and name from the reconciliation schema through a Dapper
 * query factory and returns them as a read-only list of DTOs.
 */
using Application.Abstractions.EntityRepositories.Transaction;
using Domain.External.Dtos.Transaction;
using Infrastructure.Database;
using Microsoft.Extensions.Logging;
using System.Data;
using Application.Dapper;
using Dapper;


namespace Infrastructure.EntityRepositories.Transaction
{
    public class TransactionTypeListRepository: ITransactionTypeListRepository
    {
        private readonly ApplicationDbContext _context;
        private readonly ILogger<TransactionTypeListRepository> _logger;
        private readonly IDapperFactory _dapper;

        public TransactionTypeListRepository(ApplicationDbContext context, ILogger<TransactionTypeListRepository> logger, IDapperFactory dapper)
        {
            _context = context;
            _logger = logger;
            _dapper = dapper;
        }

        public async Task<IReadOnlyList<TranactionTypeDto>> GetTransactionTypeListAsync(CancellationToken cancellationToken = default)
        {

            // The query has no filter or ORDER BY, so all rows come back in database order; Dapper
            // fills DTO properties whose names match TypeCode and TypeName, and the empty
            // parameter set fits the query's lack of placeholders.
            return await _dapper.GetAllAsync<TranactionTypeDto>(
                @"SELECT [TypeCode],[TypeName]  FROM [Reconciliation].[TransactionType]",
                new DynamicParameters(),
                commandType : CommandType.Text);
        }
    }
}
