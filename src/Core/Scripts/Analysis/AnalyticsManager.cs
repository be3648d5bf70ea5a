/*
 * Turns category-specific analytics calls into category, action and label events and forwards them
 * to Google Analytics through an IAnalytics wrapper. One instance is kept in a static field for
 * lookup. OnEnable builds the GoogleUniversalAnalytics wrapper, and until it exists every send is
 * dropped. Each public Send method packs its extra data into ExtraParams and passes it to
 * onSendEvent, which builds the category and label; SendEvent then picks the overload by whether a
 * label is present.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Analysis {
    public class AnalyticsManager : MonoBehaviour, IAnalyticsEvents {

        public bool DEBUG;
        static AnalyticsManager _instance = null;
        bool _instantiated;

        IAnalytics _analytics;

        public static AnalyticsManager Instance {
            get { return _instance; }
        }

        void Awake() {
            if (_instantiated) {

                Destroy(this);
            }

            // The first instance to wake claims the static slot; later ones leave it unchanged.
            if (_instance == null) {
                _instance = this;
                _instantiated = true;
            }

            Debug.Log(_instance);
        }

        void OnEnable() {

            // Created once per component, with DEBUG deciding whether each event is also written
            // to the console.
            if (_analytics == null) {

                _analytics = new GoogleUniversalAnalytics(DEBUG);
            }

        }

        #region IAnalyticsEvents Implementation

        public void SendGameEvent(ActionType actionType) {
            onSendEvent(CategoryType.Game, actionType, null);
        }

        public void SendLevelEvent(ActionType actionType, string levelName) {
            // The level name becomes the single parameter that onSendEvent folds into the category
            // string.
            ExtraParams extraParams = new ExtraParams(levelName);

            onSendEvent(CategoryType.Level, actionType, extraParams);
        }

        public void SendADEvent(ActionType actionType,AdType adType) {
            // The ad type's enum name becomes the event label.
            ExtraParams extraParams = new ExtraParams(adType.ToString());

            onSendEvent(CategoryType.AD, actionType, extraParams);
        }

        public void SendIAPEvent(ActionType actionType) {
            onSendEvent(CategoryType.IAP, actionType, null);
        }

        #endregion

        /// <summary>
        /// Level gives the category "Level : &lt;name&gt;" with an empty label. AD gives "AD" with
        /// the ad type's name as label. Game and IAP give their enum names, and Unknown leaves the
        /// category empty. For example, a level event for "Forest" goes out as category "Level :
        /// Forest" with the action's enum name and no label.
        /// </summary>
        void onSendEvent(CategoryType categoryType, ActionType actionType, ExtraParams extraParams) {

            string category = string.Empty;
            string action = actionType.ToString();
            string extra = string.Empty, eventLabel = string.Empty;

            switch (categoryType) {

                case CategoryType.Unknown:
                    break;
                case CategoryType.Level:
                    extra = ReturnExtraParameters(extraParams, 0);
                    category = string.Format("{0} : {1}", categoryType.ToString(), extra);
                    break;
                case CategoryType.Game:

                    category = categoryType.ToString();
                    break;
                case CategoryType.AD:
                    eventLabel = ReturnExtraParameters(extraParams, 0);
                    category = categoryType.ToString();
                    break;
                case CategoryType.IAP:

                    category = categoryType.ToString();
                    break;
            }

            SendEvent(category, action, eventLabel);

        }

        /// <summary>
        /// An empty label is sent as null with value -1; any other label is sent as given, also
        /// with -1.
        /// </summary>
        void SendEvent(string category, string action, string eventLabel) {

            if (eventLabel == string.Empty) {

                SendEventToAnalytics(category, action);

            }
            
            if (eventLabel != string.Empty) {

                SendEventToAnalytics(category, action, eventLabel, -1);

            }
        }

        void SendEventToAnalytics(string category, string action) {
            if (_analytics != null) {
                _analytics.SendEventToAnalytics(category, action, null, -1);
            }
        }

        void SendEventToAnalytics(string category, string action, string eventLabel) {
            if (_analytics != null) {
                _analytics.SendEventToAnalytics(category, action, eventLabel, -1);
            }
        }

        void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue = -1) {
            if (_analytics != null) {
                _analytics.SendEventToAnalytics(category, action, eventLabel, eventValue);
            }
        }

        /// <summary>
        /// Returns the parameter at index. Both callers pass 0, so this is the first one, for
        /// example "Forest" from ExtraParams("Forest").
        /// </summary>
        string ReturnExtraParameters(ExtraParams extraParams, int index) {

            string[] parameters = null;
            string eventLabel = string.Empty;

            if (extraParams != null && extraParams.HasParameters) {
                parameters = extraParams.Parameters;
            }

            Debug.Log("@ReturnExtraParameters - parameters : " + parameters.Length);

            if (parameters != null) {
                // if parameter is over
                if (parameters.Length < index) {
                    index = eventLabel.Length - 1;
                }
                eventLabel = parameters[index];
            }

            Debug.Log("@ReturnExtraParameters - parameter : " + eventLabel);

            return eventLabel;
        }

    }

    /// <summary>
    /// Holds the optional string arguments of an event; the parameterless constructor leaves
    /// Parameters null.
    /// </summary>
    public class ExtraParams {
        bool _hasParameters;
        string[] _parameters;

        public ExtraParams() {

        }

        /// <summary>
        /// The params array is stored as is, so Parameters returns that same array.
        /// </summary>
        public ExtraParams(params string[] args) {
            _parameters = args;
        }

        public string[] Parameters {
            get { return _parameters; }
        }

        public bool HasParameters {
            get {
                if (_parameters == null || _parameters.Length <= 0) {
                    _hasParameters = false;
                }
                _hasParameters = true;
                return _hasParameters;
            }
        }
    }

    /// <summary>
    /// Forwards events to GoogleAnalyticsV3.instance and, when built with debug on, echoes them to
    /// the Unity console.
    /// </summary>
    public class GoogleUniversalAnalytics : IAnalytics {
        readonly bool _debug;

        public GoogleUniversalAnalytics(bool debug) {
            _debug = debug;
        }
        /// <summary>
        /// The shorter overloads fill in a null label and value -1, then delegate to the full
        /// overload.
        /// </summary>
        public void SendEventToAnalytics(string category, string action) {
            SendEventToAnalytics(category, action, null, -1);
            DebugEvents(category, action, string.Empty);
        }

        public void SendEventToAnalytics(string category, string action, string eventLabel) {
            SendEventToAnalytics(category, action, eventLabel, -1);
            DebugEvents(category, action, eventLabel);
        }

        public void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue) {
            GoogleAnalyticsV3.instance.LogEvent(category, action, eventLabel, eventValue);
            DebugEvents(category, action, eventLabel);
        }

        /// <summary>
        /// Only logs when debug is on. It uses rich-text tags that the Unity console shows as bold
        /// and colored text.
        /// </summary>
        void DebugEvents(string category, string action, string eventLabel) {
            if (!_debug) { return; }

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("<b><color=olive> - ANALYTICS - </color></b>");

            builder.Append("<b> Category : </b>" + category);
            builder.Append("<b> Action : </b>" + action);
            builder.Append("<b> EventLabel : </b>" + eventLabel);



            Debug.Log(builder.ToString());
        }
    }
}
