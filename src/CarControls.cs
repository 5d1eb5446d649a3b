/**
 * RCC CarControls. Handles keyboard and joystick inputs for the vehicles in the scene.
 **/

//\cond
using UnityEngine;

using UnityEngine.UI;
// Control Freak namespaces required for reading the input axes.
using ControlFreak2;
using ControlFreak2.Base;

//\endcond

/// <summary>
/// RCC CarControls. Handles keyboard and joystick inputs for the vehicles in the scene.
/// </summary>
public class CarControls : MonoBehaviour {

	//\cond
	RCC_Settings RCCSettingsInstance;		// Instance.
	//\endcond

	public RCC_CarControllerV3[] carControllers;
	/// <summary>
	/// Tanks get the same gas, brake and steer values, but no handbrake or boost.
	/// </summary>
	public RTCTankController[] TankControllers;

	// --- RCC UI Controllers ---
	/// <summary>
	/// The gas button.
	/// </summary>
	public RCC_UIController gasButton;		
	/// <summary>
	/// The brake button.
	/// </summary>
	public RCC_UIController brakeButton;	
	/// <summary>
	/// The left button.
	/// </summary>
	public RCC_UIController leftButton;		
	/// <summary>
	/// The right button.
	/// </summary>
	public RCC_UIController rightButton;		
	/// <summary>
	/// The steering wheel.
	/// </summary>
	public RCC_UISteeringWheelController steeringWheel;
	/// <summary>
	/// The handbrake button.
	/// </summary>
	public RCC_UIController handbrakeButton;	
	/// <summary>
	/// The N os button.
	/// </summary>
	public RCC_UIController NOSButton;
	/// <summary>
	/// The gear button.
	/// </summary>
	public GameObject gearButton;

	// Inputs.
	private float gasInput = 0f;
	private float brakeInput = 0f;
	private float steerInput = 0f;
	/// <summary>
	/// steeringWheelInput and gyroInput are never assigned in this class, so steering comes from
	/// the steer axis alone.
	/// </summary>
	private float steeringWheelInput = 0f;
	private float handbrakeInput = 0f;
	/// <summary>
	/// NOSInput starts at 1 and is never changed here, so boost is always fed 1.
	/// </summary>
	private float NOSInput = 1f;
	private float gyroInput = 0f;

	/// <summary>
	/// The orgi brake pos.
	/// </summary>
	private Vector3 orgBrakeButtonPos = new Vector3();

	/// <summary>
	/// Gets the RCC_Settings instance.
	/// </summary>
	private RCC_Settings RCCSettings {

		// Settings are fetched on first access and then cached.
		get {

			if (RCCSettingsInstance == null)
				RCCSettingsInstance = RCC_Settings.Instance;

			return RCCSettingsInstance;

		}

	}

	public string steer;
	public string gas_brake;
	public string handbrake;
	public static CarControls instance;
	void Start()
	{
		instance = this;
	}
	void OnEnable(){

		// Calling spawned vehicle method.
		RCC_CarControllerV3.OnRCCPlayerSpawned += RCC_CarControllerV3_OnRCCSpawned;
		// The vehicle list is rebuilt on every enable and on every non-AI player spawn.
		GetVehicles();

	}

	void OnDisable(){
		
		RCC_CarControllerV3.OnRCCPlayerSpawned -= RCC_CarControllerV3_OnRCCSpawned;
		
	}

	// Calling spawned vehicle method as event.
	void RCC_CarControllerV3_OnRCCSpawned(RCC_CarControllerV3 RCC) {

		// AI spawns do not refresh the list.
		if(!RCC.AIController){
			GetVehicles();
		}

	}

	// Gets all the vehicles in the scene.
	public void GetVehicles(){
		
		carControllers = FindObjectsOfType<RCC_CarControllerV3>(); 
		TankControllers = FindObjectsOfType<RTCTankController>(); 
	}

	/// <summary>
	/// One gas_brake axis drives both pedals. Positive is throttle and negative is brake: -0.6
	/// gives brake 0.6. gasInput is not clamped, so it also receives -0.6.
	/// </summary>
	void Update () {

		// CF Input. Fetching current throttle input.
		gasInput = CF2Input.GetAxis(gas_brake);	

		// CF Input. Fetching current brake input.
		brakeInput = Mathf.Clamp01(-CF2Input.GetAxis(gas_brake));

		// CF Input. Fetching current handbrake input.
		handbrakeInput = CF2Input.GetAxis(handbrake);

		// CF Input. Fetching current steering input.
		steerInput = CF2Input.GetAxis(steer);

		for (int i = 0; i < carControllers.Length; i++) {

			// Only controllable, non-AI cars are written. All others keep their own input values.
			if(carControllers[i].canControl && !carControllers[i].AIController){
				carControllers[i].gasInput = gasInput;
				carControllers[i].brakeInput = brakeInput;
				carControllers[i].steerInput = steerInput + steeringWheelInput + gyroInput;
				carControllers[i].handbrakeInput = handbrakeInput;
				carControllers[i].boostInput = NOSInput;
			}

		}
		for(int i =0; i < TankControllers.Length; i++){
			// Tanks are checked for canControl only, with no AI test.
			if(TankControllers[i].canControl){
				TankControllers[i].gasInput = gasInput;
				TankControllers[i].brakeInput = brakeInput;
				TankControllers[i].steerInput = steerInput + steeringWheelInput + gyroInput;
			}
		}
	}

	/// <summary>
	/// Reads input from attached gameobject.
	/// </summary>
	/// <param name="button">Button.</param>
	private float GetInput(RCC_UIController button) {

		if(button == null)
			return 0f;
				
		return button.input;

	}

	public void ChangeCamera() {
		
	}

	public void ChangeController(int index) {

	}
}
