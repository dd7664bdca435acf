/*
 * Request shapes for uploading readings: each request holds a list of items that pair a NodeId
 * with either a Weight or a WenDu value.
 */
namespace Zalvotia.Ics.LedScreen.Datas.Dtos;

public class SetWeightInputDto
{
    public List<Item> Items { get; set; } = [];

    public class Item
    {
        public Guid NodeId { get; set; }
        public double Weight { get; set; }
    }
}

public class SetWenDuInputDto
{
    public List<Item> Items { get; set; } = [];

    public class Item
    {
        public Guid NodeId { get; set; }
        public double WenDu { get; set; }
    }
}
