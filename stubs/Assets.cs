// Stand-ins for the assets that the scripts use: the car controller with its camera and settings,
// the orbit camera script, the image effects and the low-poly water. Plain components holding the
// members that the scripts set and read; they drive, draw and render nothing.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool lowBeamHeadLightsOn, highBeamHeadLightsOn;
	public float engineTorque, minEngineRPM, maxEngineRPM, downForce;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar, _playerCar;
}

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class DragMouseOrbitDefault : MonoBehaviour
{
}

namespace UnityStandardAssets.ImageEffects
{
	public class Grayscale : MonoBehaviour
	{
	}

	public class Blur : MonoBehaviour
	{
	}
}

namespace LPWAsset
{
	public class LowPolyWaterScript : MonoBehaviour
	{
		public Material material;
	}
}
