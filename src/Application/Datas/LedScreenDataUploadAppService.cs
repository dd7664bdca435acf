/*
 * Pushes uploaded per-node values into the matching LedScreenRecord's extra properties and lists
 * records across all tenants. Each setter looks up the record for every item's NodeId, skips nodes
 * with no record, and writes the property only when it is absent or differs from the input.
 */
using Zalvotia.Ics.LedScreen.Datas.Dtos;
using Zalvotia.Ics.LedScreen.Records;
using Zalvotia.Ics.LedScreen.Records.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Data;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Datas;

public class LedScreenDataUploadAppService : LedScreenAppService, ILedScreenDataUploadAppService
{
    protected readonly ILedScreenRecordRepository RecordRepository;

    public LedScreenDataUploadAppService(ILedScreenRecordRepository recordRepository)
    {
        RecordRepository = recordRepository;
    }


    /// <summary>
    /// A record whose property is missing must still be written even when the input is 0.0.
    /// GetProperty falls back to 0.0, so without the HasProperty test an input of 0.0 would compare
    /// equal and never be stored. Items whose NodeId has no record are ignored silently.
    /// </summary>
    public virtual async Task SetWeightAsynbc(SetWeightInputDto input)
    {
        foreach (var inputItem in input.Items)
        {
            var entity = await RecordRepository.GetByNodeIdAsync(inputItem.NodeId);
            if (entity is not null)
            {
                if (!entity.HasProperty("shuliang") || entity.GetProperty("shuliang", 0.0) != inputItem.Weight)
                {
                    entity.SetProperty("shuliang", inputItem.Weight);
                }
            }
        }
    }


    /// <summary>
    /// Same rule as SetWeightAsynbc, applied to "wendu" with the item's WenDu value.
    /// </summary>
    public virtual async Task SetWenDuAsynbc(SetWenDuInputDto input)
    {
        foreach (var inputItem in input.Items)
        {
            var entity = await RecordRepository.GetByNodeIdAsync(inputItem.NodeId);
            if (entity is not null)
            {
                if (!entity.HasProperty("wendu") || entity.GetProperty("wendu", 0.0) != inputItem.WenDu)
                {
                    entity.SetProperty("wendu", inputItem.WenDu);
                }
            }
        }
    }


    public virtual async Task<ListResultDto<LedScreenRecordDto>> GetListAsync()
    {
        // The multi-tenant filter is disabled until the method returns, so records of every tenant
        // come back, not just the current one.
        using var dataFilter = DataFilter.Disable<IMultiTenant>();
        var entities = await RecordRepository.GetListAsync();
        return new ListResultDto<LedScreenRecordDto>(ObjectMapper.Map<List<LedScreenRecord>, List<LedScreenRecordDto>>(entities));
    }
}
