/*
 * Asks for a user's details by email address.
 */
namespace Application.Handlers.Queries.Users.GetByEmail;

public sealed record GetUserByEmailQuery(string Email) : IQuery<UserResponse>;
