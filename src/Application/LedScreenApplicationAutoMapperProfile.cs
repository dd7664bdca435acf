/*
 * Defines AutoMapper maps between the LED screen client, node, record and record-history entities
 * and their DTOs. The application module resolves this profile through dependency injection and
 * adds it to the mapper configuration.
 */
using AutoMapper;
using Zalvotia.Ics.LedScreen.Infos;
using Zalvotia.Ics.LedScreen.Infos.Ctos;
using Zalvotia.Ics.LedScreen.Infos.Dtos;
using Zalvotia.Ics.LedScreen.Records;
using Zalvotia.Ics.LedScreen.Records.Dtos;
using System;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.LedScreen;
public class LedScreenApplicationAutoMapperProfile : Profile, IScopedDependency
{

    public LedScreenApplicationAutoMapperProfile()
    {

        CreateMap<LedScreenClient, LedScreenClientDto>();
        // MemberList.Destination makes configuration validation check that every entity member is
        // covered, rather than every DTO member.
        CreateMap<CreateUpdateLedScreenClientDto, LedScreenClient>(MemberList.Destination);

        // HeatBeat is never filled by this map, so any value it gets must be set after mapping.
        CreateMap<LedScreenClientNode, LedScreenClientNodeDto>()
            .ForMember(_ => _.HeatBeat, opts => opts.Ignore());
        CreateMap<CreateLedScreenClientNodeDto, LedScreenClientNode>(MemberList.Destination);
        CreateMap<UpdateLedScreenClientNodeDto, LedScreenClientNode>(MemberList.Destination);


        CreateMap<LedScreenRecord, LedScreenRecordDto>();
        CreateMap<CreateLedScreenRecordDto, LedScreenRecord>(MemberList.Destination);
        CreateMap<UpdateLedScreenRecordDto, LedScreenRecord>(MemberList.Destination);


        CreateMap<LedScreenRecordHistory, LedScreenRecordHistoryDto>();
        CreateMap<CreateUpdateLedScreenRecordHistoryDto, LedScreenRecordHistory>(MemberList.Destination);
        CreateMap<CreateUpdateLedScreenRecordHistoryDto, LedScreenRecordHistory>(MemberList.Destination);

        // Turns a record into a history entry: the record's last modifier and modification time
        // become the entry's creator and creation time. A record that was never modified falls
        // back to Guid.Empty and DateTime.MinValue.
        CreateMap<LedScreenRecord, CreateUpdateLedScreenRecordHistoryDto>()
            .ForMember(_ => _.CreatorId, opts => opts.MapFrom(s => s.LastModifierId.HasValue ? s.LastModifierId.Value : Guid.Empty))
            .ForMember(_ => _.CreationTime, opts => opts.MapFrom(s => s.LastModificationTime.HasValue ? s.LastModificationTime : DateTime.MinValue)); // 明确设置;
    }
}
