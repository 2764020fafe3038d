/*
 * Covers both role and user storage: Identity roles by id or name, users by id, email or
 * verification token, paged profiles, and creation or update of a user together with a role id.
 * Add and update answer a Response wrapper rather than throwing, so callers check Succeeded.
 */
using System.Linq.Expressions;
using Application.Helper;
using Domain.Application.Entities.Users;
using Domain.Models;
using Microsoft.AspNetCore.Identity;

namespace Application.Abstractions.EntityRepositories.Users;

public interface IUserRespository
{
    Task<IdentityRole> GetRoleByIdAsync(string roleId);
    Task<IdentityRole> GetRoleByNameAsync(string roleName);
    /// <summary>
    /// Returns an unexecuted query, so it runs only when enumerated and must be enumerated while
    /// the underlying store is still alive.
    /// </summary>
    IQueryable<IdentityRole> GetRoles();
    Task CreateRole(string roleName);
    Task UpdateRole(string roleId, string roleName);
    Task DeleteRole(string roleId);

    Task<User> GetByIdAsync(string userId, CancellationToken cancellationToken = default);
    Task<User> GetByEmailAsync(string email);
    Task<User> GetByUserEmailAsync(string email, CancellationToken cancellationToken = default);
    Task<User> GetUserDetailsByEmailAsync(string email, CancellationToken cancellationToken = default);
    Task<bool> GetAnyByUserEmailAsync(string email, CancellationToken cancellationToken = default);
    Task<User> GetByVerificationTokenAsync(string verificationToken, CancellationToken cancellationToken = default);
    /// <summary>
    /// The predicate is applied to the query, which stays unexecuted until the caller enumerates
    /// it.
    /// </summary>
    IQueryable<User> Get(Expression<Func<User, bool>> predicate);
    /// <summary>
    /// Answers only the profile fields, not full User entities; pageNumber and pageSize choose the
    /// slice.
    /// </summary>
    Task<List<UserProfile>> GetPagedAsync(int pageNumber, int pageSize);

    /// <summary>
    /// The role id is passed with the user so the user and the role link are written together.
    /// </summary>
    Task<Response<User>> AddAsync(User user, string roleId, CancellationToken cancellationToken = default);
    Task<Response<User>> UpdateAsync(User user, string roleId, CancellationToken cancellationToken = default);
}
