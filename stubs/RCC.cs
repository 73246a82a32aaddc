// Stand-in for the vehicle-physics asset: no physics, only the members the scripts use. The host
// sets what the physics would (speed, drifting, pending drift points).
using UnityEngine;
using UnityEngine.UI;

public class RCCCarControllerV2 : MonoBehaviour {
	public float speed;
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
	public WheelCollider RearLeftWheelCollider;
	public WheelCollider RearRightWheelCollider;
}

public class RCCCarCamera : MonoBehaviour {
	public Transform playerCar;
}

public class RCCWheelCollider : MonoBehaviour {
	public bool drifting;
	public int tmpincr;
	public int driftPoint;
	public Text tempPoint;
}
