using System.Collections.Generic;

namespace PKSC
{
    /// <summary>
    /// Reads the kind of a challenge from the event_flg of its master data: 0 (or none) is a
    /// regular challenge, 1 an event challenge, 2 an event challenge that keeps counting its
    /// victories once the needed wins are reached.
    /// </summary>
    public static class EventChallengeFlag
    {
        public const int NonEvent = 0;
        public const int Event = 1;
        public const int VictoryCountEvent = 2;

        public static bool IsNonEvent(Dictionary<string, object> challengeMaster)
        {
            return GetFlag(challengeMaster) == NonEvent;
        }

        public static bool IsEvent(Dictionary<string, object> challengeMaster)
        {
            int flag = GetFlag(challengeMaster);
            return flag == Event || flag == VictoryCountEvent;
        }

        public static bool IsShowTotalVictoryNum(Dictionary<string, object> challengeMaster)
        {
            return GetFlag(challengeMaster) == VictoryCountEvent;
        }

        private static int GetFlag(Dictionary<string, object> challengeMaster)
        {
            object value;
            int flag;
            if (challengeMaster == null || !challengeMaster.TryGetValue("event_flg", out value) || value == null || !int.TryParse(value.ToString(), out flag))
            {
                return NonEvent;
            }
            return flag;
        }
    }
}
