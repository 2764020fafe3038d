/*
 * Registers the infrastructure services: the SQLite-backed context, repositories, hashing, time,
 * email and two typed HTTP clients whose base addresses come from configuration. Most services are
 * scoped, so within one request they share a single ApplicationDbContext.
 */
using Application.Abstractions.Authorization;
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Bank;
using Application.Abstractions.EntityRepositories.BankStatements;
using Application.Abstractions.EntityRepositories.Currency;
using Application.Abstractions.EntityRepositories.Periods;
using Application.Abstractions.EntityRepositories.Transaction;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Services;
using Application.Dapper;
using Infrastructure.Database;
using Infrastructure.EntityRepositories.Bank;
using Infrastructure.EntityRepositories.BankStatements;
using Infrastructure.EntityRepositories.Periods;
using Infrastructure.EntityRepositories.Transaction;
using Infrastructure.EntityRepositories.Users;
using Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SharedKernel;
using SharedKernel.Helpers.GenericHttpClientService;

namespace Infrastructure;

public static class DependencyInjection
{
    public static IServiceCollection AddInfrastructure(this IServiceCollection services, IConfiguration configuration)
    {
        // The connection string is read from the Database entry of ConnectionStrings.
        services.AddDbContext<ApplicationDbContext>(options => options.UseSqlite(configuration.GetConnectionString("Database")));
        // Resolves the already registered context instead of creating a second one, so saves
        // through IUnitOfWork cover the repositories' changes.
        services.AddScoped<IUnitOfWork>(sp => sp.GetRequiredService<ApplicationDbContext>());
        services.AddScoped<IDapperFactory, DapperFactory>();

        services.AddScoped<IReconcilePeriodRepository, ReconcilePeriodRepository>();
        services.AddScoped<IBankAccountRepository, BankAccountRepository>();
        services.AddScoped<IBankListRepository, BankListRepository>();
        services.AddScoped<IBankTypeListRepository, BankTypeListRepository>();
        services.AddScoped<IElementCategoryRepository, ElementCategoryRepository>();
        services.AddScoped<ICurrencyRepository, CurrencyRepository>();
        services.AddScoped<IBankStatementRepository, BankStatementRepository>();
        services.AddScoped<ITransactionDefinitionRepository, TransactionDefinitionRepository>();
        services.AddScoped<ITransactionTypeListRepository, TransactionTypeListRepository>();
        services.AddScoped<IUserRespository, UserRepository>();
        // The concrete repository is registered once, and both interfaces below resolve that same
        // scoped instance.
        services.AddScoped<PermissionRepository>();
        services.AddScoped<IPermissionRepository>(sp => sp.GetRequiredService<PermissionRepository>());
        services.AddScoped<IUserPermissionRepository>(sp => sp.GetRequiredService<PermissionRepository>());

        // The full name selects the application's password hasher interface; as a singleton, one
        // instance serves every request.
        services.AddSingleton<Application.Abstractions.Authentication.Custom.IPasswordHasher, PasswordHasher>();
        services.AddSingleton<IDateTimeProvider, DateTimeProvider>();
        services.AddScoped<IEmailAddressService, EmailAddressService>();
        // new Uri throws when the configuration key is missing, so each base URL must be present
        // before these clients are first resolved.
        services.AddHttpClient<IGenericHttpClientHandlerService, GenericHttpClientHandlerService>(client =>
            client.BaseAddress = new Uri(configuration["RemoteServices:PayerRegistrationBaseUrl"]));
        services.AddHttpClient<IPaymentCollectionService, PaymentCollectionService>(client =>
            client.BaseAddress = new Uri(configuration["RemoteServices:CollectionBaseUrl"]));
        return services;
    }
}
