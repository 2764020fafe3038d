/*
 * Produces the pull collection report by handing the query's BankCode, StartDate and EndDate to
 * the payment collection service and returning that service's Response unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Application.Abstractions.Services;
using Application.Helper;
using Application.Models;
using MediatR;

namespace Application.Handlers.Queries.PullCollectionReport
{
    public sealed class GetPullCollectionReportQueryHandler : IRequestHandler<GetPullCollectionReportQuery, Response<List<PullResponseDto>>>
    {
        private readonly IPaymentCollectionService _paymentCollectionService;

        public GetPullCollectionReportQueryHandler(IPaymentCollectionService paymentCollectionService)
        {
            _paymentCollectionService = paymentCollectionService;
        }

        public async Task<Response<List<PullResponseDto>>> Handle(
            GetPullCollectionReportQuery request,
            CancellationToken cancellationToken)
        {
            // No date-range checks or exception handling happen here, so validation is left to the
            // service and any exception it throws propagates to the caller.
            return await _paymentCollectionService.PullCollectonReportAsync(
                request.BankCode,
                request.StartDate,
                request.EndDate);
        }
    }

}
