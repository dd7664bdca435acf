/*
 * Serves create, read, update, delete and paged-list operations for LED screen client records
 * through ABP's CRUD application service base over the injected repository. Paged list requests
 * pass through CreateFilteredQueryAsync, which adds optional substring filters on name and code
 * before the base class counts, sorts and pages the results. GetAllAsync skips filtering and
 * paging and maps every record through the same list-output mapping.
 */
using Zalvotia.Ics.LedScreen.Infos.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.LedScreen.Infos;
using Volo.Abp.Application.Services;
using System.Linq;
using Volo.Abp.Application.Dtos;
using Volo.Abp.ObjectMapping;
using Volo.Abp.EventBus;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Infos;

public class LedScreenClientAppService : CrudAppService<LedScreenClient, LedScreenClientDto, Guid, LedScreenClientGetListInput, CreateUpdateLedScreenClientDto, CreateUpdateLedScreenClientDto>, ILedScreenClientAppService
{
    /// <summary>
    /// Create, update and delete each check their own permission name; the get and list policies
    /// are not overridden here.
    /// </summary>
    protected override string CreatePolicyName { get; set; } = "LedScreen.LedScreenClient.Create";
    protected override string UpdatePolicyName { get; set; } = "LedScreen.LedScreenClient.Update";
    protected override string DeletePolicyName { get; set; } = "LedScreen.LedScreenClient.Delete";
    
    private readonly ILedScreenClientRepository _repository;

    public LedScreenClientAppService(ILedScreenClientRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    protected async override Task<IQueryable<LedScreenClient>> CreateFilteredQueryAsync(LedScreenClientGetListInput input)
    {
        // Each WhereIf adds its condition only when that input has non-whitespace text, so Name
        // "A1" with a blank Code keeps only rows whose Name contains "A1".
        return (await base.CreateFilteredQueryAsync(input)).WhereIf(
                !input.Name.IsNullOrWhiteSpace(),
                x => x.Name.Contains(input.Name)).WhereIf(
                !input.Code.IsNullOrWhiteSpace(),
                x => x.Code.Contains(input.Code));
    }

    public virtual async Task<ListResultDto<LedScreenClientDto>> GetAllAsync()
    {
        // Loads the whole repository list, with no paging or input filters.
        var list = await Repository.GetListAsync();
        return new ListResultDto<LedScreenClientDto>(
            await MapToGetListOutputDtosAsync(list));
    }
}
