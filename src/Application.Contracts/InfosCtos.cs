/*
 * Heartbeat payload for a client node; it holds a single Time value.
 */
namespace Zalvotia.Ics.LedScreen.Infos.Ctos;

public class LedScreenClientNodeHeatBeatCto
{
    public DateTime Time { get; set; }
}
