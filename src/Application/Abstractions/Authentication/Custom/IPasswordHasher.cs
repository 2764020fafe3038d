/*
 * Hashes a user's password; the user is passed in alongside the password.
 */
using Domain.Application.Entities.Users;

namespace Application.Abstractions.Authentication.Custom;

public interface IPasswordHasher
{
    string HashPassword(User user, string password);
}
