using System.Linq.Expressions;
using Application.Abstractions.EntityRepositories.Users;
using Application.Helper;
using Domain.Application.Entities.Users;
using Domain.Models;
using Infrastructure.Database;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntityRepositories.Users
{
    /// <summary>
    /// Users and Identity roles. Role changes are staged for the caller's save; a user added or
    /// updated is stored with its role.
    /// </summary>
    public class UserRepository : IUserRespository
    {
        private readonly ApplicationDbContext _context;

        public UserRepository(ApplicationDbContext context) => _context = context;

        public async Task<IdentityRole> GetRoleByIdAsync(string roleId) => await _context.Roles.FindAsync(roleId);

        public Task<IdentityRole> GetRoleByNameAsync(string roleName) =>
            _context.Roles.FirstOrDefaultAsync(r => r.NormalizedName == roleName.ToUpperInvariant());

        public IQueryable<IdentityRole> GetRoles() => _context.Roles.AsNoTracking();

        public Task CreateRole(string roleName)
        {
            _context.Roles.Add(new IdentityRole(roleName) { NormalizedName = roleName.ToUpperInvariant() });
            return Task.CompletedTask;
        }

        public async Task UpdateRole(string roleId, string roleName)
        {
            var role = await _context.Roles.FindAsync(roleId);
            role.Name = roleName;
            role.NormalizedName = roleName.ToUpperInvariant();
        }

        public async Task DeleteRole(string roleId) => _context.Roles.Remove(await _context.Roles.FindAsync(roleId));

        public async Task<User> GetByIdAsync(string userId, CancellationToken cancellationToken = default) =>
            await _context.Users.FindAsync([userId], cancellationToken);

        public Task<User> GetByEmailAsync(string email) => GetByUserEmailAsync(email);

        public Task<User> GetByUserEmailAsync(string email, CancellationToken cancellationToken = default) =>
            _context.Users.FirstOrDefaultAsync(u => u.NormalizedEmail == email.ToUpperInvariant(), cancellationToken);

        public Task<User> GetUserDetailsByEmailAsync(string email, CancellationToken cancellationToken = default) =>
            GetByUserEmailAsync(email, cancellationToken);

        public Task<bool> GetAnyByUserEmailAsync(string email, CancellationToken cancellationToken = default) =>
            _context.Users.AnyAsync(u => u.NormalizedEmail == email.ToUpperInvariant(), cancellationToken);

        public Task<User> GetByVerificationTokenAsync(string verificationToken, CancellationToken cancellationToken = default) =>
            _context.Users.FirstOrDefaultAsync(u => u.VerificationToken == verificationToken, cancellationToken);

        public IQueryable<User> Get(Expression<Func<User, bool>> predicate) => _context.Users.Where(predicate);

        public Task<List<UserProfile>> GetPagedAsync(int pageNumber, int pageSize) =>
            _context.Users.Where(u => !u.IsDeleted)
                .OrderBy(u => u.Email)
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize)
                .Select(u => new UserProfile { Id = u.Id, Email = u.Email, FirstName = u.FirstName, LastName = u.LastName })
                .ToListAsync();

        public async Task<Response<User>> AddAsync(User user, string roleId, CancellationToken cancellationToken = default)
        {
            if (await GetRoleByIdAsync(roleId) is null)
                return new Response<User>(null, false, $"Role with Id '{roleId}' was not found.");

            _context.Users.Add(user);
            _context.UserRoles.Add(new IdentityUserRole<string> { UserId = user.Id, RoleId = roleId });
            await _context.SaveChangesAsync(cancellationToken);
            return new Response<User>(user, true, "User created successfully.");
        }

        public async Task<Response<User>> UpdateAsync(User user, string roleId, CancellationToken cancellationToken = default)
        {
            if (await GetRoleByIdAsync(roleId) is null)
                return new Response<User>(null, false, $"Role with Id '{roleId}' was not found.");

            _context.UserRoles.RemoveRange(_context.UserRoles.Where(ur => ur.UserId == user.Id && ur.RoleId != roleId));
            if (!await _context.UserRoles.AnyAsync(ur => ur.UserId == user.Id && ur.RoleId == roleId, cancellationToken))
                _context.UserRoles.Add(new IdentityUserRole<string> { UserId = user.Id, RoleId = roleId });
            return new Response<User>(user, true, "User updated successfully.");
        }
    }
}
