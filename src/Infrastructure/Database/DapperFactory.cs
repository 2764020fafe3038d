using System.Data;
using Application.Dapper;
using Dapper;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;

namespace Infrastructure.Database;

/// <summary>
/// Runs SQL on the database file, attached a second time as Reconciliation so that the
/// schema-qualified table names resolve.
/// </summary>
public class DapperFactory : IDapperFactory
{
    private readonly IConfiguration _configuration;

    public DapperFactory(IConfiguration configuration) => _configuration = configuration;

    public async Task<IReadOnlyList<T>> GetAllAsync<T>(string sql, DynamicParameters parameters, CommandType commandType = CommandType.Text)
    {
        // Unpooled, so that every connection starts without the attachment.
        var connectionString = new SqliteConnectionStringBuilder(_configuration.GetConnectionString("Database")) { Pooling = false };
        await using var connection = new SqliteConnection(connectionString.ToString());
        await connection.OpenAsync();
        await connection.ExecuteAsync("ATTACH DATABASE @file AS Reconciliation", new { file = connection.DataSource });
        return (await connection.QueryAsync<T>(sql, parameters, commandType: commandType)).ToList();
    }
}
