/*
 * EF Core context with one table each for clients, nodes, records and record histories; its base
 * class stores extra properties as JSON and stamps audit times on save.
 */
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

public class LedScreenDbContext(DbContextOptions<LedScreenDbContext> options) : AbpDbContext<LedScreenDbContext>(options)
{
    public DbSet<LedScreenClient> LedScreenClients { get; set; }
    public DbSet<LedScreenClientNode> LedScreenClientNodes { get; set; }
    public DbSet<LedScreenRecord> LedScreenRecords { get; set; }
    public DbSet<LedScreenRecordHistory> LedScreenRecordHistories { get; set; }
}
