using System;

namespace PKSC
{
    /// <summary>
    /// The settings that the data layer hands to the shared code: debug mode and the clock's shift
    /// in seconds. Each answers its default until dataControlScript sets it.
    /// </summary>
    public class GameSettings
    {
        private static GameSettings _instance;

        public static GameSettings instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameSettings();
                }
                return _instance;
            }
        }

        public Func<bool> GetDebugMode = () => false;

        public Func<int> GetTimeShift = () => 0;

        public static bool IsDebugMode()
        {
            return instance.GetDebugMode();
        }
    }
}
