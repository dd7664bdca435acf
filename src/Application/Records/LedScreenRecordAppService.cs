/*
 * Exposes create, read, update, delete and list operations over LED screen records through ABP's
 * CrudAppService, with a permission name for each operation. List queries go through
 * CreateFilteredQueryAsync, which narrows records by client type, node and a name filter. Each
 * listed DTO then gets placeholder values for any missing extra properties.
 */
using System;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.LedScreen.Records.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp;
using System.Threading.Tasks;
using System.Collections.Generic;
using Volo.Abp.Data;
using Volo.Abp.Application.Dtos;
using System.Linq;

namespace Zalvotia.Ics.LedScreen.Records;

public class LedScreenRecordAppService : CrudAppService<LedScreenRecord, LedScreenRecordDto, Guid, LedScreenRecordGetListInput, CreateLedScreenRecordDto, UpdateLedScreenRecordDto>,ILedScreenRecordAppService
{
    private readonly ILedScreenRecordRepository _repository;

    public LedScreenRecordAppService(ILedScreenRecordRepository repository) : base(repository)
    {
        _repository = repository;
    }
    protected override string? GetPolicyName { get; set; } = "LedScreen.LedScreenRecord";

    protected override string? GetListPolicyName { get; set; } = "LedScreen.LedScreenRecord";

    protected override string? CreatePolicyName { get; set; } = "LedScreen.LedScreenRecord.Create";

    protected override string? UpdatePolicyName { get; set; } = "LedScreen.LedScreenRecord.Update";

    protected override string? DeletePolicyName { get; set; } = "LedScreen.LedScreenRecord.Delete";
    /// <summary>
    /// Loads records with details so that the Node and Node.Client navigations used in the filters
    /// are available. Each condition applies only when its input is set, so an input with none of
    /// them set applies no filter.
    /// </summary>
    protected override async Task<IQueryable<LedScreenRecord>> CreateFilteredQueryAsync(LedScreenRecordGetListInput input)
    {
        var queryable = await ReadOnlyRepository.WithDetailsAsync();
        return queryable
            .WhereIf(input.ClientType.HasValue, x => x.Node.Client.ClientType == input.ClientType) // 条件过滤
            .WhereIf(input.NodeId.HasValue, x => x.NodeId == input.NodeId)
            .WhereIf(!string.IsNullOrEmpty(input.Filter), x =>
            x.Node.Name.Contains(input.Filter));
    }
    /// <summary>
    /// After the base mapping, each of the seven fixed extra-property keys that a DTO lacks is set
    /// to "~", so every listed item carries all seven keys. Values that are already present are
    /// kept.
    /// </summary>
    protected override async Task<List<LedScreenRecordDto>> MapToGetListOutputDtosAsync(List<LedScreenRecord> entities)
    {
        var list = await base.MapToGetListOutputDtosAsync(entities);

        foreach (var item in list)
        {
            List<string> keys = new List<string>() { "mingcheng", "guige", "changjia", "shuliang", "date", "zhuangtai", "jieguo" };
            foreach (string key in keys)
            {
                if (!item.HasProperty(key))
                {
                    item.SetProperty(key, "~");
                }
            }
        }
        return list;
    }
}
