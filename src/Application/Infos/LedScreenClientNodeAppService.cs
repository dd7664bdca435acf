/*
 * CRUD service for LED screen client nodes. Lists are filtered by client, name and code, and each
 * returned DTO gets its last heartbeat from a distributed cache keyed by node Id. Create, update
 * and delete each require a named permission.
 */
using Zalvotia.Ics.LedScreen.Infos.Ctos;
using Zalvotia.Ics.LedScreen.Infos.Dtos;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Caching;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Infos;

public class LedScreenClientNodeAppService : CrudAppService<LedScreenClientNode, LedScreenClientNodeDto, Guid, LedScreenClientNodeGetListInput, CreateLedScreenClientNodeDto, UpdateLedScreenClientNodeDto>, ILedScreenClientNodeAppService
{
    private readonly ILedScreenClientNodeRepository _repository;

    public LedScreenClientNodeAppService(ILedScreenClientNodeRepository repository) : base(repository)
    {
        _repository = repository;
    }

    protected override async Task<IQueryable<LedScreenClientNode>> CreateFilteredQueryAsync(LedScreenClientNodeGetListInput input)
    {
        // Each filter applies only when its input is given: ClientId must match exactly, while
        // Name and Code use substring matching. WithDetailsAsync includes the node's related
        // details in the query.
        return (await ReadOnlyRepository.WithDetailsAsync()).WhereIf(input.ClientId != null, x => x.ClientId == input.ClientId).WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name)).WhereIf(!input.Code.IsNullOrWhiteSpace(), x => x.Code.Contains(input.Code));
    }

    /// <summary>
    /// The cache is resolved from the lazy service provider on each access, so no constructor
    /// dependency is needed.
    /// </summary>
    private IDistributedCache<LedScreenClientNodeHeatBeatCto, Guid> HeatBeatCache => LazyServiceProvider.GetRequiredService<IDistributedCache<LedScreenClientNodeHeatBeatCto, Guid>>();

    /// <summary>
    /// Runs the base mapping, then makes one cache read per DTO. HeatBeat stays null for nodes with
    /// no cached entry.
    /// </summary>
    protected override async Task<List<LedScreenClientNodeDto>> MapToGetListOutputDtosAsync(List<LedScreenClientNode> entities)
    {
        var result = await base.MapToGetListOutputDtosAsync(entities);
        // Switching to the host (null) tenant makes the cache lookups use host-scoped keys,
        // whatever tenant the caller is in. The original tenant is restored when the using block
        // ends.
        using (CurrentTenant.Change(null))
        {
            foreach (var dto in result)
            {
                dto.HeatBeat = await HeatBeatCache.GetAsync(dto.Id);
            }
        }
        return result;
    }

    /// <summary>
    /// Only create, update and delete get a permission name here; get and list policies are left as
    /// the base class sets them.
    /// </summary>
    protected override string CreatePolicyName { get; set; } = "LedScreen.LedScreenClientNode.Create";
    protected override string UpdatePolicyName { get; set; } = "LedScreen.LedScreenClientNode.Update";
    protected override string DeletePolicyName { get; set; } = "LedScreen.LedScreenClientNode.Delete";
}
