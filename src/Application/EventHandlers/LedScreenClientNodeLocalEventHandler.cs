/*
 * Makes sure every LedScreenClientNode has a LedScreenRecord. On each changed event for a node, it
 * looks up the record by the node's Id and, if none exists, maps a create DTO carrying only that
 * NodeId into a new record and inserts it.
 */
using Zalvotia.Ics.LedScreen.Infos;
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.LedScreen.Records;
using Zalvotia.Ics.LedScreen.Records.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.LedScreen.EventHandlers;

public class LedScreenClientNodeLocalEventHandler : ILocalEventHandler<EntityChangedEventData<LedScreenClientNode>>, ITransientDependency
{
    private readonly IObjectMapper ObjectMapper;
    private readonly ILedScreenRecordRepository _recordRepository;

    public LedScreenClientNodeLocalEventHandler(IObjectMapper objectMapper, ILedScreenRecordRepository recordRepository)
    {
        ObjectMapper = objectMapper;
        _recordRepository = recordRepository;
    }

    public virtual async Task HandleEventAsync(EntityChangedEventData<LedScreenClientNode> eventData)
    {
        var entity = eventData.Entity;
        // The record is keyed by the node's Id, so this lookup decides whether this node already
        // has one.
        var record = await _recordRepository.GetByNodeIdAsync(entity.Id);
        // A record is created only when none exists yet; later change events for the same node
        // leave the existing record untouched.
        if (record is null)
        {
            var dto = new CreateLedScreenRecordDto
            {
                NodeId = entity.Id
            };
            // Every other record field comes from the mapping profile, since the DTO sets only
            // NodeId.
            record = ObjectMapper.Map<CreateLedScreenRecordDto, LedScreenRecord>(dto);
            await _recordRepository.InsertAsync(record);
        }
    }
}
