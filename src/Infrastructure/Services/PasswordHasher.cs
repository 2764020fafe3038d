using Domain.Application.Entities.Users;
using IdentityPasswordHasher = Microsoft.AspNetCore.Identity.PasswordHasher<Domain.Application.Entities.Users.User>;

namespace Infrastructure.Services;

public sealed class PasswordHasher : Application.Abstractions.Authentication.Custom.IPasswordHasher
{
    private readonly IdentityPasswordHasher _hasher = new();

    public string HashPassword(User user, string password) => _hasher.HashPassword(user, password);
}
