using System.Linq.Expressions;
using Application.Abstractions.Authorization;
using Application.Abstractions.EntityRepositories.Users;
using Domain.Application.Dtos;
using Domain.Application.Entities.Users;
using Infrastructure.Database;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntityRepositories.Users
{
    /// <summary>
    /// Permissions, the permissions granted to an id, and a user's roles. Adds, updates and
    /// deletes are staged for the caller's save.
    /// </summary>
    public class PermissionRepository : IPermissionRepository, IUserPermissionRepository
    {
        private static readonly Expression<Func<Permission, MenuSetup>> ToMenuSetup = p => new MenuSetup
        {
            PermissionId = p.PermissionId,
            PermissionCode = p.PermissionCode,
            PermissionName = p.PermissionName,
            PermissionUrl = p.PermissionUrl,
            ParentPermissionCode = p.ParentPermissionCode,
            SectionName = p.SectionName,
            MenuFileName = p.MenuFileName,
            ImgClass = p.ImgClass,
            SectionImgClass = p.SectionImgClass,
            PermissionOrder = p.PermissionOrder
        };

        private readonly ApplicationDbContext _context;

        public PermissionRepository(ApplicationDbContext context) => _context = context;

        public async Task<Permission> GetByIdAsync(string permissionId, CancellationToken cancellationToken = default) =>
            await _context.Permissions.FindAsync([permissionId], cancellationToken);

        public async Task AddAsync(Permission permission, CancellationToken cancellationToken = default) =>
            await _context.Permissions.AddAsync(permission, cancellationToken);

        public async Task UpdateAsync(Permission permission, CancellationToken cancellationToken = default)
        {
            var stored = await _context.Permissions.FindAsync([permission.PermissionId], cancellationToken);
            _context.Entry(stored).CurrentValues.SetValues(permission);
        }

        public Task DeleteAsync(Permission permission, CancellationToken cancellationToken = default)
        {
            _context.Permissions.Remove(permission);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Deletes at once the permissions granted to the id, so that the same ones can be granted again.
        /// </summary>
        public bool RemoveExistRolePermissionAsync(string id)
        {
            _context.UserPermissions.Where(up => up.UserId == id).ExecuteDelete();
            return true;
        }

        public Task<List<MenuSetup>> GetPermissionsByUserIdAsync(string userId) =>
            _context.UserPermissions.Where(up => up.UserId == userId && up.IsActive)
                .Join(_context.Permissions.Where(p => p.IsActive), up => up.PermissionId, p => p.PermissionId, (up, p) => p)
                .OrderBy(p => p.PermissionOrder)
                .Select(ToMenuSetup)
                .ToListAsync();

        public Task<List<MenuSetup>> GetPermissionsByRoleIdAsync(string roleId) =>
            _context.Permissions.Where(p => p.RoleId == roleId).OrderBy(p => p.PermissionOrder).Select(ToMenuSetup).ToListAsync();

        public async Task<UserRolesResponse> GetRolesForUserAsync(string userId) =>
            new(await _context.UserRoles.Where(ur => ur.UserId == userId)
                .Join(_context.Roles, ur => ur.RoleId, r => r.Id, (ur, r) => r)
                .ToListAsync());

        public Task AddRangeAsync(List<UserPermission> userPermissions, CancellationToken cancellationToken = default) =>
            _context.UserPermissions.AddRangeAsync(userPermissions, cancellationToken);
    }
}
