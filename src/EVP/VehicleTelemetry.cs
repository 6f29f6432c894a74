/*
 * Shows the player vehicle's gear and speed in two UI Text fields, refreshed each physics step.
 * Start binds the vehicle found under the name "myplayer" and its VehicleAudio, replacing any
 * target set in the inspector. FixedUpdate then reads the simulated gear and the controller's
 * speed and writes both labels while show is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace EVP
{
    /// <summary>
    /// A simple script to see vehicle data like speed and gear.
    /// </summary>
    public class VehicleTelemetry : MonoBehaviour
    {

        /// <summary>
        /// The vehicle to get telemetry from.
        /// </summary>
        public VehicleController target;

        /// <summary>
        /// The data mode.
        /// </summary>
        public DataMode dataMode;

        public bool gizmos;
        public Text speedoMeterUI;
        public Text gearUI;
        private VehicleAudio vehicleAudio;
        public enum DataMode { TireSlipAndForce, GroundMaterial };

        public WinLoseResults result;
        public bool show = true;
            public GUIStyle style = new GUIStyle();
            private string m_telemetryText = string.Empty;
            private void Start()
            {
            target = GameObject.Find("myplayer").GetComponent<VehicleController>();
            vehicleAudio = target.GetComponent<VehicleAudio>();
        }

        void Update()
        {
            if (target == null)
            {
            }
        }

        void FixedUpdate()
        {
          
            if (target != null && show)
            {

                // Negative gears display as R and zero as N. Other gears show as the number
                // right-aligned in two characters with no decimals, so 3 becomes " 3".
                if (vehicleAudio.simulatedGear < 0)
                {
                    gearUI.text = "R";

                }
                else if (vehicleAudio.simulatedGear == 0)
                {
                    gearUI.text = "N";
                }
                else
                {
                    gearUI.text = string.Format("{0,2:0.}", vehicleAudio.simulatedGear);
                }
                // Speed is scaled by 3.6 and shown with one decimal. Reverse speed is negated
                // first, so -5 displays 18.0 instead of -18.0.
                if (target.speed < 0)
                {
                    speedoMeterUI.text = string.Format("{0,0:0.0}", target.speed * -3.6f);
                }
                else
                {
                    speedoMeterUI.text = string.Format("{0,0:0.0}", target.speed * 3.6f);
                }
            }

        }
    }

}
