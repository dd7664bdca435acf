/*
 * Gives read-only single-item and paged-list access to LED screen record history through ABP's
 * read-only application service. The list query can be narrowed to one node. Without a node ID,
 * the base query's rows go on to sorting and paging unchanged.
 */
using Zalvotia.Ics.LedScreen.Infos;
using Zalvotia.Ics.LedScreen.Records.Dtos;
using System.Threading.Tasks;
using System.Linq;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.LedScreen.Records;
using Volo.Abp.Application.Services;
using System;

namespace Zalvotia.Ics.LedScreen.Records;

public class LedScreenRecordHistoryAppService : ReadOnlyAppService<LedScreenRecordHistory, LedScreenRecordHistoryDto, Guid, LedScreenRecordHistoryGetListInput>, ILedScreenRecordHistoryAppService
{
    /// <summary>
    /// Single get and list both check this one permission name.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "LedScreen.LedScreenRecord";
    protected override string GetListPolicyName { get; set; } = "LedScreen.LedScreenRecord";

    private readonly ILedScreenRecordHistoryRepository _repository;

    public LedScreenRecordHistoryAppService(ILedScreenRecordHistoryRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
    protected async override Task<IQueryable<LedScreenRecordHistory>> CreateFilteredQueryAsync(LedScreenRecordHistoryGetListInput input)
    {
        // The node filter applies only when NodeId has a value. It keeps rows whose NodeId matches
        // exactly, and a null NodeId leaves the query unchanged.
        return (await base.CreateFilteredQueryAsync(input)).WhereIf(
                input.NodeId.HasValue,
                x => x.NodeId == input.NodeId);
    }
}
