// Stand-in for the ABP Framework.
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;

namespace Volo.Abp.EntityFrameworkCore;

public abstract class AbpDbContext<TDbContext>(DbContextOptions<TDbContext> options) : DbContext(options) where TDbContext : DbContext
{
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder) =>
        configurationBuilder.Properties<ExtraPropertyDictionary>().HaveConversion<ExtraPropertiesConverter, ExtraPropertiesConverter.Comparer>();

    public override async Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
    {
        var services = this.GetService<IDbContextOptions>().FindExtension<CoreOptionsExtension>().ApplicationServiceProvider;
        var published = new HashSet<object>();
        List<EntityEntry> entries;
        while ((entries = ChangeTracker.Entries().Where(x => x.State is EntityState.Added or EntityState.Modified or EntityState.Deleted && published.Add(x.Entity)).ToList()).Count > 0)
        {
            foreach (var entry in entries)
            {
                // Only times are stamped, from DateTime.Now; ABP also fills CreatorId and
                // LastModifierId from the current user.
                foreach (var time in entry.Properties.Where(x => entry.State == EntityState.Added && x.Metadata.Name == "CreationTime" && Equals(x.CurrentValue, default(DateTime))
                    || entry.State == EntityState.Modified && x.Metadata.Name == "LastModificationTime"))
                    time.CurrentValue = DateTime.Now;
                // Only EntityChangedEventData is raised, whether an entity was added, changed or
                // deleted; ABP also raises created, updated and deleted events.
                var eventType = typeof(EntityChangedEventData<>).MakeGenericType(entry.Entity.GetType());
                var handlerType = typeof(ILocalEventHandler<>).MakeGenericType(eventType);
                foreach (var handler in services.GetServices(handlerType))
                    await (Task)handlerType.GetMethod("HandleEventAsync").Invoke(handler, [Activator.CreateInstance(eventType, entry.Entity)]);
            }
        }
        return await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
    }
}

public class ExtraPropertiesConverter() : ValueConverter<ExtraPropertyDictionary, string>(x => Write(x), x => Read(x))
{
    public static string Write(ExtraPropertyDictionary properties) => JsonSerializer.Serialize(properties);

    public static ExtraPropertyDictionary Read(string json) => JsonSerializer.Deserialize<ExtraPropertyDictionary>(json);

    public class Comparer() : ValueComparer<ExtraPropertyDictionary>((x, y) => Write(x) == Write(y), x => Write(x).GetHashCode(), x => Read(Write(x)));
}
