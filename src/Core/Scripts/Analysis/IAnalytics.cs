/*
 * Contract for a sink sending one event by category, action, label, value.
 */
namespace WelbeVel.Analysis {
    public interface IAnalytics {
        void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue);
    }
}
