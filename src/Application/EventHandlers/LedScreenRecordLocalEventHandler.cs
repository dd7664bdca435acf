/*
 * Keeps a history of LedScreenRecord changes and evicts its cached copy. On every changed event it
 * copies the record into a history row through the create/update history DTO, inserts that row,
 * and then removes the cache entry keyed by the client code and node code.
 */
using Zalvotia.Ics.LedScreen.Records;
using Zalvotia.Ics.LedScreen.Records.Dtos;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.LedScreen.EventHandlers;

public class LedScreenRecordLocalEventHandler : ILocalEventHandler<EntityChangedEventData<LedScreenRecord>>, ITransientDependency
{
    private readonly IObjectMapper ObjectMapper;
    private readonly ILedScreenRecordRepository _recordRepository;
    private readonly ILedScreenRecordHistoryRepository _historyRepository;

    public LedScreenRecordLocalEventHandler(IObjectMapper objectMapper, ILedScreenRecordHistoryRepository historyRepository, ILedScreenRecordRepository recordRepository)
    {
        ObjectMapper = objectMapper;
        _historyRepository = historyRepository;
        _recordRepository = recordRepository;
    }

    public virtual async Task HandleEventAsync(EntityChangedEventData<LedScreenRecord> eventData)
    {
        var entity = eventData.Entity;
        // The copy runs through the history DTO, so only fields the two mappings carry reach the
        // history row.
        var dto = ObjectMapper.Map<LedScreenRecord, CreateUpdateLedScreenRecordHistoryDto>(entity);
        var history = ObjectMapper.Map<CreateUpdateLedScreenRecordHistoryDto, LedScreenRecordHistory>(dto);
        await _historyRepository.InsertAsync(history);
        // The record's Node and that node's Client must be loaded here, because their Code values
        // form the cache key. This runs after the history insert.
        await _recordRepository.RemoveCacheAsync(entity.Node.Client.Code, entity.Node.Code);
    }
}
