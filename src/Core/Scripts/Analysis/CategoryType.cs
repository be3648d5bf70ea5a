/*
 * Event categories; the tests expect Unknown to send nothing.
 */
namespace WelbeVel.Analysis {
    public enum CategoryType {
        Unknown,
        Game,
        Level,
        AD,
        IAP
    }
}
