/*
 * Maps each entity and lookup DTO to its table and key on top of the Identity schema, and carries
 * out saving and transactions for callers through IUnitOfWork. Repositories and the unit of work
 * resolve the same scoped instance, so changes they track are saved by one call.
 */
using Application.Abstractions.Data;
using Domain.Application.Entities.Banking;
using Domain.Application.Entities.Reconciliation;
using Domain.Application.Entities.Users;
using Domain.External.Dtos.Bank;
using Domain.External.Dtos.Currency;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Database;

/// <summary>
/// The EF model of every table, Identity's included; it is also the unit of work.
/// </summary>
public class ApplicationDbContext(DbContextOptions<ApplicationDbContext> options)
    : IdentityDbContext<User>(options), IUnitOfWork
{
    /// <summary>
    /// Each property calls Set&lt;T&gt;() on access, so every access reaches the same context's
    /// tracked set.
    /// </summary>
    public DbSet<ReconcilePeriod> ReconcilePeriods => Set<ReconcilePeriod>();
    public DbSet<TransactionDefinition> TransactionDefinitions => Set<TransactionDefinition>();
    public DbSet<TransactionType> TransactionTypes => Set<TransactionType>();
    public DbSet<BankAccount> BankAccounts => Set<BankAccount>();
    public DbSet<BankStatement> BankStatements => Set<BankStatement>();
    public DbSet<Permission> Permissions => Set<Permission>();
    public DbSet<UserPermission> UserPermissions => Set<UserPermission>();

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Must run first: the Identity tables and keys are built by the base, and the custom
        // mappings follow.
        base.OnModelCreating(builder);
        builder.Entity<ReconcilePeriod>().ToTable("ReconcilePeriod").HasKey(x => x.PeriodId);
        builder.Entity<TransactionDefinition>().ToTable("TransactionDefinition").HasKey(x => x.TransID);
        builder.Entity<TransactionType>().ToTable("TransactionType").HasKey(x => x.TypeCode);
        builder.Entity<BankAccount>().ToTable("BankAccount").HasKey(x => x.AccountId);
        builder.Entity<BankStatement>().ToTable("BankStatement").HasKey(x => x.BSId);
        builder.Entity<Permission>().ToTable("Permission").HasKey(x => x.PermissionId);
        // A composite key, so one user can hold many permissions but each pair only once.
        builder.Entity<UserPermission>().ToTable("UserPermission").HasKey(x => new { x.UserId, x.PermissionId });
        // These DTO types are mapped as entities so the lookup lists can be read straight from
        // their tables.
        builder.Entity<BankListDto>().ToTable("Bank").HasKey(x => x.BankCode);
        builder.Entity<BankTypeListDto>().ToTable("BankType").HasKey(x => x.Code);
        builder.Entity<ElementCategoryListDto>().ToTable("ElementCategory").HasKey(x => x.ElementCategoryID);
        builder.Entity<CurrencyDto>().ToTable("Currency").HasKey(x => x.CurrencyId);
    }

    /// <summary>
    /// Steps run in a fixed order: save, then commit, then roll back, each only when its flag is
    /// set. With the defaults it only saves; commit or rollback need a transaction opened earlier
    /// by BeginTransactionAsync on this same context.
    /// </summary>
    public async Task PersistChangesAsync(bool saveChanges = true, bool commitTransaction = false,
        bool rollbackTransaction = false, CancellationToken cancellationToken = default)
    {
        if (saveChanges) await SaveChangesAsync(cancellationToken);
        if (commitTransaction) await CommitTransactionsAsync(cancellationToken);
        if (rollbackTransaction) await RollbackTransactionAsync(cancellationToken);
    }

    public Task BeginTransactionAsync(CancellationToken cancellationToken = default) =>
        Database.BeginTransactionAsync(cancellationToken);

    public Task CommitTransactionsAsync(CancellationToken cancellationToken = default) =>
        Database.CommitTransactionAsync(cancellationToken);

    public Task RollbackTransactionAsync(CancellationToken cancellationToken = default) =>
        Database.RollbackTransactionAsync(cancellationToken);
}
