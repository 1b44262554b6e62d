/*
 * Drives a four-wheel car from on-screen touch buttons and the vertical axis. Awake finds four
 * GUITexture buttons by object name. Update turns touches into motor (-1, 0 or 1) and a front
 * steer angle, then derives engine RPM, lets ShiftGears pick a gear, sets the sound pitch and
 * applies torque to every wheel.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCar : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    public float[] GearRatio;
    public int CurrentGear = 0;
    public int motor = 0;
    public Light svetLeft;
    public Light svetright;
    public GUITexture Gazz;
    public GUITexture Breakee;
    public GUITexture leftturn;
    public GUITexture rightturn;
    public float EngineTorque = 230;
    public float MaxEngineRPM = 3000;
    public float MinEngineRPM = 1000;
    private float EngineRPM = 0;

    public virtual void Awake()
    {
        // Each named object must exist in the loaded scene; otherwise Find returns null and the
        // property access throws.
        Gazz = GameObject.Find("Gazz").guiTexture;
        Breakee = GameObject.Find("Breakee").guiTexture;
        leftturn = GameObject.Find("leftturn").guiTexture;
        rightturn = GameObject.Find("rightturn").guiTexture;
    }

    public virtual void Start()
    {
        // Moves the centre of mass 1 unit down and 0.25 forward in local space, which makes the
        // body harder to tip over.
        rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, -1, 0.25f);
    }

    public virtual void Update()
    {
		// A Moved or Stationary touch on a button sets its input, so a finger held still keeps it.
		// Any touch that Ends anywhere resets motor and steering to 0, which releases every button.
		foreach (Touch tch in Input.touches)
		{
			bool held = tch.phase == TouchPhase.Moved || tch.phase == TouchPhase.Stationary;
			if (held && Gazz.HitTest(tch.position))
			{
				motor = 1;
			}
			else if (tch.phase == TouchPhase.Ended && Gazz != null)
			{
				motor = 0;
			}

			if (held && Breakee.HitTest(tch.position))
			{
				motor = -1;
			}
			else if (tch.phase == TouchPhase.Ended && Breakee != null)
			{
				motor = 0;
			}

			if (held && leftturn.HitTest(tch.position))
			{
				FrontLeftWheel.steerAngle = -15;
				FrontRightWheel.steerAngle = -15;
			}
			else if (tch.phase == TouchPhase.Ended && leftturn != null)
			{
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
			}

			if (held && rightturn.HitTest(tch.position))
			{
				FrontLeftWheel.steerAngle = 15;
				FrontRightWheel.steerAngle = 15;
			}
			else if (tch.phase == TouchPhase.Ended && rightturn != null)
			{
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
			}
		}

        // Both lights are on only while motor is -1; the next check turns them off for 0 and 1.
        if (motor == -1)
        {
            svetright.enabled = true;
            svetLeft.enabled = true;
        }
        if (motor >= 0)
        {
            svetright.enabled = false;
            svetLeft.enabled = false;
        }
        // Example: front wheels at 500 and 520 rpm in a gear of ratio 4 give 510 * 4 = 2040.
        // GearRatio needs at least one entry and CurrentGear must index it, or this throws.
        EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
        ShiftGears();
        // At 2040 rpm with a MaxEngineRPM of 3000, the pitch is 0.68 + 1 = 1.68, capped at 2.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
        if (audio.pitch > 2.0f)
            audio.pitch = 2.0f;
        // Uses the gear ShiftGears may just have changed. Example: 230 / 4 * 1 = 57.5 on each of
        // the four wheels. motor 0 gives no torque and -1 flips its sign.
        FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motor;
        FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motor;
        BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motor;
        BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motor;
        // Runs after the torque is applied, so this keyboard or axis value overwrites motor. It
        // takes effect on the next frame unless a touch on gas or brake sets motor first.
        if (Input.GetAxis("Vertical") < 0)
            motor = -1;
        if (Input.GetAxis("Vertical") >= 0)
            motor = 0;
    }

    /// <summary>
    /// Changes CurrentGear only when EngineRPM leaves the band from MinEngineRPM to MaxEngineRPM,
    /// and tests candidate gears against the front left wheel's rpm alone.
    /// </summary>
    public virtual void ShiftGears()
    {
        int AppropriateGear;
        // Scans from index 0 and takes the first gear that keeps that wheel under MaxEngineRPM; if
        // none does, the gear stays. Example: ratios {4, 3, 2} at 800 rpm: 3200 fails, 2400
        // passes, so the gear becomes 1.
        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
        // Scans from the last index down and takes the first gear that lifts the wheel above
        // MinEngineRPM; if none does, the gear stays.
        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }

    public virtual void Main()
    {
        svetright.enabled = false;
        svetLeft.enabled = false;
    }
}
