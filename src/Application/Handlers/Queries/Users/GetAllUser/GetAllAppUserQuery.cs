/*
 * A query with no parameters whose handler returns a list of application user DTOs.
 */
using Application.Abstractions.Messaging;
using Application.Models.UserDto;
using ErrorOr;

namespace Application.Handlers.Queries.Users.GetAllUser;

public sealed class GetAllAppUserQuery : IQuery<List<ApplicationUserDto>>
{
}
