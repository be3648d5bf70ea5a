/*
 * Sends one preconfigured analytics event when its button is clicked, when Start runs if _onStart
 * is set, or when Click is called. The category decides which IAnalyticsEvents method is used and
 * which extra inspector field goes with it. The target is the IAnalyticsEvents component on
 * AnalyticsManager.Instance, looked up in Start, and every send is skipped while none was found.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Analysis {
    public class AnalyticsBehaviour : MonoBehaviour {

        IAnalyticsEvents _analyticsEvents;

        [Header("Should Send Event on Start")]
        [SerializeField]
        bool _onStart;


        [Header("The button it response to")]
        [SerializeField]
        Button _button;

        [Header("The Category")]
        [SerializeField]
        CategoryType _category;

        [Header("The Action")]
        [SerializeField]
        ActionType _actionType;

        [Header("Works only when you choose the ad category")]
        [SerializeField]
        AdType _adType;

        [Header("Works only when you choose the level category")]
        [SerializeField]
        string _levelName = string.Empty;


        /// <summary>
        /// The listener is added here and removed in OnDisable, so a disabled object sends nothing
        /// on click and re-enabling adds it back once.
        /// </summary>
        void OnEnable() {
            if (_button != null) {
                _button.onClick.AddListener(onClick);
            }
        }

        void OnDisable() {
            if (_button != null) {
                _button.onClick.RemoveListener(onClick);
            }
        }
        // Use this for initialization
        void Start() {
            // Looked up only once. If no manager exists at Start, _analyticsEvents stays null and
            // every later send is skipped.
            if (_analyticsEvents == null && AnalyticsManager.Instance != null) {
                _analyticsEvents = AnalyticsManager.Instance.GetComponent<IAnalyticsEvents>();
            }

            // Runs after the lookup above so the start event can reach the manager.
            if (_onStart) {
                onClick();
            }
        }

        /// <summary>
        /// Public entry for callers without a Button, such as other scripts or UI events wired in
        /// the inspector.
        /// </summary>
        public void Click() {
            onClick();
        }

        void onClick() {
            // Unknown and any unlisted category send nothing.
            switch (_category) {
                case CategoryType.Unknown:
                    break;
                case CategoryType.Game:
                    SendGame();
                    break;
                case CategoryType.Level:
                    SendLevel();
                    break;
                case CategoryType.AD:
                    SendAd();
                    break;
                case CategoryType.IAP:
                    SendIAP();
                    break;
                default:
                    break;
            }

        }

        void SendGame() {
            if (_analyticsEvents != null) {
                _analyticsEvents.SendGameEvent(_actionType);
            }
        }

        void SendLevel() {
            if (_analyticsEvents != null) {
                _analyticsEvents.SendLevelEvent(_actionType, _levelName);
            }
        }

        void SendAd() {
            if (_analyticsEvents != null) {
                _analyticsEvents.SendADEvent(_actionType,_adType);
            }
        }

        void SendIAP() {
            if (_analyticsEvents != null) {
                _analyticsEvents.SendIAPEvent(_actionType);
            }
        }
    }
}
