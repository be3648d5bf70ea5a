/*
 * Kinds of action an analytics event can record, Unknown first.
 */
namespace WelbeVel.Analysis {
    public enum ActionType {
        Unknown,
        Start,
        Complete,
        Fail,
        Click,
        Show,
        Purchase
    }
}
