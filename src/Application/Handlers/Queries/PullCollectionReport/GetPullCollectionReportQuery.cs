/*
 * MediatR request with a bank code plus start and end dates, answered by a Response holding a list
 * of PullResponseDto.
 */
using Application.Helper;
using Application.Models;
using MediatR;

namespace Application.Handlers.Queries.PullCollectionReport;

public sealed record GetPullCollectionReportQuery(string BankCode, DateTime StartDate, DateTime EndDate)
    : IRequest<Response<List<PullResponseDto>>>;
