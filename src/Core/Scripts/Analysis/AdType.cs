/*
 * Kinds of ad an analytics event can name, Interstitial being zero.
 */
namespace WelbeVel.Analysis {
    public enum AdType {
        Interstitial,
        Video,
        Rewarded,
        Banner
    }
}
