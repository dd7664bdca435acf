// Stand-in for the ABP Framework.
using Volo.Abp.ObjectExtending;

namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}

public class ExtensibleEntityDto<TKey> : ExtensibleObject
{
    public TKey Id { get; set; }
}

public class ListResultDto<T>(IReadOnlyList<T> items)
{
    public IReadOnlyList<T> Items => items;
}
