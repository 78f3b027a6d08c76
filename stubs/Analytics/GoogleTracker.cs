// Stand-in for the analytics tracker: it writes each event it is given to the program's log and
// sends nothing anywhere.
using Common.Core.Logging;

namespace Analytics
{
    public sealed class GoogleTracker
    {
        public void TrackEvent(string category, string action, string label)
        {
            Logger.Log("Analytics event: " + category + " / " + action + " / " + label);
        }
    }
}
