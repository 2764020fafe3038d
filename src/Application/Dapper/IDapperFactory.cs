/*
 * Runs SQL through Dapper and answers all rows mapped to T.
 */
using System.Data;
using Dapper;

namespace Application.Dapper;

public interface IDapperFactory
{
    Task<IReadOnlyList<T>> GetAllAsync<T>(string sql, DynamicParameters parameters, CommandType commandType = CommandType.Text);
}
