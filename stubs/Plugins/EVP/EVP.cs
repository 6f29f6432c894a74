// Stand-in of the Edy's Vehicle Physics plug-in (EVP), plain: the vehicle parts keep the values src/
// reads and writes; no physics is simulated. Written from the calls in src/, not from the plug-in's sources.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour { public float speed; }
	public class VehicleAudio : MonoBehaviour { public int simulatedGear; }
	public class VehicleStandardInput : MonoBehaviour { public SteeringWheel steering; }
	public class VehicleRandomInput : MonoBehaviour { }
	public class VehicleCameraController : MonoBehaviour { public string carObj; }
	public class RigidbodyPause : MonoBehaviour { public bool pause; }
	public class TireMarksRenderer : MonoBehaviour { }
	public class TireParticleEmitter : MonoBehaviour { }
	public class VehicleManager : MonoBehaviour { }
}

/// <summary>A UI steering wheel; ControlSwitch calls Start to set it up.</summary>
public class SteeringWheel : MonoBehaviour
{
	public void Start() { }
}
