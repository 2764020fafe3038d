/*
 * Carries a new user's email, names and role id; handling it yields a Response wrapping a User.
 */
using Application.Abstractions.Messaging;
using Application.Helper;
using Domain.Application.Entities.Users;

namespace Application.Handlers.Commands.Users.Register;

public sealed record RegisterUserCommand(
    string Email,
    string FirstName,
    string LastName,
    string RoleId) : ICommand<Response<User>>;
