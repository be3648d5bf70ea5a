// Stand-in for the Google Analytics plugin: LogEvent writes the event it would send on standard output.
public class GoogleAnalyticsV3 {
    public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) {
        System.Console.WriteLine("GoogleAnalytics event: category '" + eventCategory + "', action '" + eventAction + "', label '" + eventLabel + "', value " + value);
    }
}
