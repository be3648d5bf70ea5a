/*
 * One sender per event category; Level adds a level name and AD adds an ad type.
 */
namespace WelbeVel.Analysis {
    public interface IAnalyticsEvents {
        void SendGameEvent(ActionType actionType);
        void SendLevelEvent(ActionType actionType, string levelName);
        void SendADEvent(ActionType actionType, AdType adType);
        void SendIAPEvent(ActionType actionType);
    }
}
