using System;
using UnityEngine;




[Serializable]
public class CarVisuals : MonoBehaviour
{
	// wheel meshes
	public Transform			PivotFL;			// front-left wheel pivot
	public Transform			PivotFR;			// front-right wheel pivot
	public Transform			PivotRL;			// rear-left wheel pivot
	public Transform			PivotRR;			// rear-right wheel pivot
	public Transform			MeshFL;				// front-left wheel graphic mesh
	public Transform			MeshFR;				// front-right wheel graphic mesh
	public Transform			MeshRL;				// rear-left wheel graphic mesh
	public Transform			MeshRR;				// rear-right wheel graphic mesh
	public Transform			SteeringWheel;		// steering wheel mesh
	
	// colliders moved to the ignore-raycast layer while the wheels are positioned
	public Collider[] ignoredColliders;

	
	// skid/slip
	public float			forwardSkidmarksBegin = 1.5f;		// value at which to enable forwards skidmarks
	public float			forwardSkidmarksRange = 1f;			// value range in which forwards skidmarks quantity is lerped from zero to full
	public float			sidewaysSkidmarksBegin = 1.5f;		// value at which to enable sideways skidmarks
	public float			sidewaysSkidmarksRange = 1f;		// value range in which sideways skidmarks quantity is lerped from zero to full
	public float			skidmarksWidth = 0.275f;			// relative width of the drawn skidmarks lines
	public float			skidmarksOffset;					// sideways offset of the skidmarks from the wheel
	public bool				alwaysDrawSkidmarks = false;		// draw skidmarks whenever the wheel moves on a hard surface
	public float			forwardSmokeBegin = 5f;				// value at which to enable forwards smoke
	public float			forwardSmokeRange = 3f;				// value range in which forwards smoke quantity is lerped from zero to full
	public float			sidewaysSmokeBegin = 4f;			// value at which to enable sideways smoke
	public float			sidewaysSmokeRange = 3f;			// value range in which sideways smoke quantity is lerped from zero to full
	public float			smokeStartTime = 2f;				// exhaust time that makes the smoke of the wheel stay for a couple of secs even in the case skid has ended
	public float			smokePeakTime = 8f;					// exhaust time after which the smoke of the wheel starts fading from view
	public float			smokeMaxTime = 10f;					// max exhaust time to wait before making the wheel smoke stop
	public float			wheelGroundedBias = 0.02f;			// small grounded bias for the wheel meshes
	
	// steering/visual forces
	public int				steeringWheelMax = 520;				// maximum angular rotation in degrees of the steering wheel mesh
	public float			impactThreeshold = 0.6f;			// values lesser than this are considered too small to add an impact in an impact report
	public float			impactInterval = 0.2f;				// delay after an impact event in seconds before reporting the next impact
	public float			impactIntervalRandom = 0.4f;		// magnitude of the random delay applied to the next impact
	public float			impactMinSpeed = 2f;				// the minimum speed of a surface contact for it to be considered as a potential impact
	public bool				disableRaycast = false;				// disable raycasting of the wheel graphics
	public bool				disableWheelVisuals = false;		// disable the skidmarks and smoke that gets emitted from the wheels
	
	// visual force vars
	[HideInInspector]public float			spinRateFL;			// angular velocity of the wheel in radians, set in Update()
	[HideInInspector]public float			spinRateFR;
	[HideInInspector]public float			spinRateRL;
	[HideInInspector]public float			spinRateRR;
	[HideInInspector]public float			skidValueFL;		// skid amount on the wheel, set in Update()
	[HideInInspector]public float			skidValueFR;
	[HideInInspector]public float			skidValueRL;
	[HideInInspector]public float			skidValueRR;
	[HideInInspector]public float			suspensionStressFL;	// the wheel load variation, set in Update()
	[HideInInspector]public float			suspensionStressFR;
	[HideInInspector]public float			suspensionStressRL;
	[HideInInspector]public float			suspensionStressRR;
	[HideInInspector]public Vector3			localImpactPosition = Vector3.zero;	// averaged position of impact contact points in local space
	[HideInInspector]public Vector3			localImpactVelocity = Vector3.zero;	// summed local velocity of the reported impacts
	[HideInInspector]public bool			localImpactSoftSurface;					// is the dominantly impacted surface soft
	[HideInInspector]public Vector3			localDragPosition = Vector3.zero;	// averaged position of continuous contact points in local space
	[HideInInspector]public Vector3			localDragVelocity = Vector3.zero;	// averaged velocity of continuous contacts in local space
	[HideInInspector]public bool			localDragSoftSurface;					// is the dominantly dragged surface soft
	[HideInInspector]public Vector3			localDragPositionDiscrete = Vector3.zero;		// disretized version of localDragPosition which gets set valid ONLY on impact
	[HideInInspector]public Vector3			localDragVelocityDiscrete = Vector3.zero;		// disretized version of localDragVelocity which gets set valid ONLY on impact
	
	// 6W vehicle setup
	public bool				x6;
	
	// wheel visuals vars
	public bool				wheelSide;
	public int				layerMaskGun = 2561;
	
	// wheel vars
	private CarControl		m_Car;
	private Skidmarks		m_skidmarks;
	private ParticleEmitter	m_skidSmoke;
	private WheelVisualData[]	m_wheelData;
	private int[]			m_ignoredLayers;
	private CarWheel		m_WheelFL;
	private CarWheel		m_WheelFR;
	private CarWheel		m_WheelRL;
	private CarWheel		m_WheelRR;
	
	// impact detection collider stuff
	private int				m_sumImpactCount = 0;
	private int				m_sumImpactCountSoft = 0;
	private Vector3			m_sumImpactPosition = Vector3.zero;
	private Vector3			m_sumImpactVelocity = Vector3.zero;
	private float			m_lastImpactTime = 0;
	
	
	

	
	// initial setup
	public void OnEnable()
	{
		// setup refs
		m_Car = GetComponent<CarControl>();
		
		// Requires a CarControl on the same object. Array slots 0..3 are FL, FR, RL, RR
		// throughout.
		m_WheelFL = m_Car.WheelFL;
		m_WheelFR = m_Car.WheelFR;
		m_WheelRL = m_Car.WheelRL;
		m_WheelRR = m_Car.WheelRR;
		
		// get skidmarks and smoke refs
		m_skidmarks = GameObject.FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
		// Without a Skidmarks object in the scene, neither marks nor smoke are produced.
		if( m_skidmarks )
			m_skidSmoke = m_skidmarks.GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
		
		// setup wheel data
		m_wheelData = new WheelVisualData[4];
		m_ignoredLayers = new int[ignoredColliders.Length];
		for(var i=0; i<4; i++)
		{
			m_wheelData[i] = new WheelVisualData();
		}
		
		// Sideways offset, along the car's x axis, from the wheel collider to the visual pivot.
		m_wheelData[0].colliderOffset = transform.InverseTransformDirection(PivotFL.position - m_WheelFL.transform.position).x;
		m_wheelData[1].colliderOffset = transform.InverseTransformDirection(PivotFR.position - m_WheelFR.transform.position).x;
		m_wheelData[2].colliderOffset = transform.InverseTransformDirection(PivotRL.position - m_WheelRL.transform.position).x;
		m_wheelData[3].colliderOffset = transform.InverseTransformDirection(PivotRR.position - m_WheelRR.transform.position).x;

		// Left wheels subtract and right wheels add, so a positive skidmarksOffset moves both
		// sides' marks apart.
		m_wheelData[0].skidmarkOffset = m_wheelData[0].colliderOffset - skidmarksOffset;
		m_wheelData[1].skidmarkOffset = m_wheelData[1].colliderOffset + skidmarksOffset;
		m_wheelData[2].skidmarkOffset = m_wheelData[2].colliderOffset - skidmarksOffset;
		m_wheelData[3].skidmarkOffset = m_wheelData[3].colliderOffset + skidmarksOffset;
	}


	public void Update()
	{
		// The public spin, skid and stress values below are copied after these calls, so they
		// reflect this frame.
		DoWheelVisuals(m_WheelFL, MeshFL, PivotFL, m_wheelData[0]);
		DoWheelVisuals(m_WheelFR, MeshFR, PivotFR, m_wheelData[1]);
		DoWheelVisuals(m_WheelRL, MeshRL, PivotRL, m_wheelData[2]);
		DoWheelVisuals(m_WheelRR, MeshRR, PivotRR, m_wheelData[3]);

		spinRateFL = m_wheelData[0].angularVelocity;
		spinRateFR = m_wheelData[1].angularVelocity;
		spinRateRL = m_wheelData[2].angularVelocity;
		spinRateRR = m_wheelData[3].angularVelocity;
		
		skidValueFL = m_wheelData[0].skidValue;
		skidValueFR = m_wheelData[1].skidValue;
		skidValueRL = m_wheelData[2].skidValue;
		skidValueRR = m_wheelData[3].skidValue;
		
		suspensionStressFL = m_wheelData[0].suspensionStress;
		suspensionStressFR = m_wheelData[1].suspensionStress;
		suspensionStressRL = m_wheelData[2].suspensionStress;
		suspensionStressRR = m_wheelData[3].suspensionStress;

		
		// process impacts
		ProcessImpacts();
		// Called with zero every frame so drag velocity decays toward zero once contacts stop
		// feeding it. At 60 fps the factor is about 0.17 per frame.
		ProcessDrags(Vector3.zero, Vector3.zero, false);
		
		
		var steerL = m_Car.getSteerL();
		var steerR = m_Car.getSteerR();

		// ignore collision with other colliders
		for (var i=0; i<ignoredColliders.Length; i++)
		{
			m_ignoredLayers[i] = ignoredColliders[i].gameObject.layer;
			ignoredColliders[i].gameObject.layer = 2;
		}
		
		// the wheel visuals
		if( !x6 )
		{
			// These rays run while ignoredColliders sit on layer 2, Unity's Ignore Raycast layer.
			// Afterwards each goes back to the layer it started on.
			DoWheelPosition(m_WheelFL, MeshFL, steerL, m_wheelData[0], 1);
			DoWheelPosition(m_WheelFR, MeshFR, steerR, m_wheelData[1], 2);
			DoWheelPosition(m_WheelRL, MeshRL, 0, m_wheelData[2], 3);
			DoWheelPosition(m_WheelRR, MeshRR, 0, m_wheelData[3], 4);
			
		}
		else
		{
			DoWheelPosition6x6(m_WheelFL, MeshFL, PivotFL, steerL, m_wheelData[0], 1);
			DoWheelPosition6x6(m_WheelFR, MeshFR, PivotFR, steerR, m_wheelData[1], 2);
			DoWheelPosition6x6(m_WheelRL, MeshRL, PivotRL, 0, m_wheelData[2], 3);
			DoWheelPosition6x6(m_WheelRR, MeshRR, PivotRR, 0, m_wheelData[3], 4);
		}
		
		// include collision with other colliders
		for (var i=0; i<ignoredColliders.Length; i++)
			ignoredColliders[i].gameObject.layer = m_ignoredLayers[i];
		
		// steering wheel visuals
		if( SteeringWheel )
		{
			// The left wheel's angle is used when steering left and the right wheel's otherwise.
			// steerMax must be non-zero. Example: steerMax 30 and angle 15 give -260 degrees.
			var angle = (m_Car.steerInput < 0 ? steerL : steerR);
			var eval = -steeringWheelMax * angle / m_Car.steerMax;
			var euler = SteeringWheel.localEulerAngles;
			euler.z = eval;
			SteeringWheel.localEulerAngles = euler;
		}
		
	}
	
	
	/// <summary>
	/// Any static collider with a physics material counts as soft and gets neither marks nor smoke.
	/// </summary>
	private static bool IsHardSurface(Collider col)
	{
		return col.sharedMaterial == null || col.attachedRigidbody != null;
	}

	private static bool IsStaticSurface(Collider col)
	{
		// Marks are only laid on colliders without a rigidbody.
		return col.attachedRigidbody == null;
	}
	
	public void DoWheelVisuals(CarWheel Wheel, Transform Graphic, Transform Pivot, WheelVisualData wheelData)
	{
		WheelCollider col = Wheel.getWheelCollider();
		WheelHit hit;

		if(!disableWheelVisuals && col.GetGroundHit(out hit))
		{
			// compute suspension stress - used for suspension noise

			wheelData.suspensionStress = hit.force - wheelData.lastSuspensionForce;
			// The airborne branch resets this to 0, so the first grounded frame after a jump
			// reports the whole contact force as stress.
			wheelData.lastSuspensionForce = hit.force;
			
			
			// compute wheel local velocity - used for wheel visuals

			wheelData.wheelVelocity = GetComponent<Rigidbody>().GetPointVelocity(hit.point);
			// Subtracting the ground body's velocity makes the wheel speed relative to moving
			// ground.
			if(hit.collider.attachedRigidbody != null)
				wheelData.wheelVelocity -= hit.collider.attachedRigidbody.GetPointVelocity(hit.point);

			wheelData.groundSpeed = Pivot.InverseTransformDirection(wheelData.wheelVelocity);
			// Only horizontal motion along the pivot axes is kept.
			wheelData.groundSpeed.y = 0;
			
			
			// compute wheel slip visuals

			float peakSlip = Wheel.getForwardPeakSlip();
			float maxSlip = Wheel.getForwardMaxSlip();

			var motorInput = Wheel.motorInput;
			var brakeInput = Wheel.brakeInput;


			// Positive when drive dominates, negative when braking dominates. Example: motor 0.8
			// and brake 0.2 give 0.6.
			var longSlipValue = Mathf.Abs(motorInput) - Mathf.Max(brakeInput);

			float slip;
			float groundSpeedForward;
			
			if(longSlipValue >= 0)
			{
				slip = longSlipValue - peakSlip;

				if(slip <= 0) 
				{
					groundSpeedForward = wheelData.groundSpeed.z;
				}
				else
				{
					// Drive beyond peakSlip makes the wheel surface outrun the ground by the
					// excess, signed by motor direction.
					groundSpeedForward = Mathf.Abs(wheelData.groundSpeed.z) + slip;
					
					if( motorInput < 0 )
						groundSpeedForward = -groundSpeedForward;
				}
			}
			else
			{
				// Clamped to 1 at peakSlip and 0 at maxSlip, so harder braking slows the wheel
				// toward a full lock.
				slip = Mathf.InverseLerp(maxSlip, peakSlip, -longSlipValue);

				groundSpeedForward = wheelData.groundSpeed.z * slip;
			}
			
			// in service mode the wheel follows the collider's rpm
			if(m_Car.serviceMode) groundSpeedForward = RpmToMs(col.rpm, col.radius*Wheel.transform.lossyScale.y);
			
			// Example: 10 m/s on radius 0.5 at scale 1 gives 20 rad/s.
			wheelData.angularVelocity = groundSpeedForward / (col.radius * Wheel.transform.lossyScale.y);
			
			
			// do wheel skidmarks and smoke

			if(wheelData.lastSkidmark != -1 && wheelData.skidmarkTime < Time.fixedDeltaTime)
			{
				// While a mark is being drawn, marks and smoke are updated at most once per fixed
				// step. Frame time is accumulated and used as t on the next pass.
				wheelData.skidmarkTime += Time.deltaTime;
			}
			else
			{
				var usesSurface = IsHardSurface(hit.collider);
				var isStaticSurface = IsStaticSurface(hit.collider);
				
				// compute delta time
				
				float t = wheelData.skidmarkTime;
				// t is zero only when no mark was running, so one frame's time is used instead.
				if(t == 0) t = Time.deltaTime;
				wheelData.skidmarkTime = 0;
				
				// compute skidmarks
				
				float forwardSkidmarks = Mathf.InverseLerp(forwardSkidmarksBegin, forwardSkidmarksBegin + forwardSkidmarksRange, Mathf.Abs(Wheel.getForwardSlipRatio()));
				float sidewaysSkidmarks = Mathf.InverseLerp(sidewaysSkidmarksBegin, sidewaysSkidmarksBegin + sidewaysSkidmarksRange, Mathf.Abs(Wheel.getSidewaysSlipRatio()));
				
				wheelData.skidValue = Mathf.Max(forwardSkidmarks, sidewaysSkidmarks);
				
				// enforce skidmarks on wheels while initiating brakes
				// do NOT enforce skidmarks if there is no appreciable forwards speed

				float forwardSkidAllowance = Mathf.Min(forwardSkidmarksBegin, 2f);

				if(longSlipValue < 0)
				{
					if(Mathf.Abs(Wheel.getForwardSlipRatio()) >= forwardSkidAllowance)
					{
						// While braking, marks are forced from forward speed. At standstill |0 +
						// allowance| equals the begin value (default 1.5), which gives 0. At 0.5
						// m/s it gives InverseLerp(1.5, 2.5, 2.0) = 0.5.
						forwardSkidmarks = Mathf.InverseLerp(forwardSkidmarksBegin, forwardSkidmarksBegin + forwardSkidmarksRange, Mathf.Abs(wheelData.groundSpeed.z + forwardSkidAllowance));
						wheelData.skidValue = Mathf.Max(forwardSkidmarks, sidewaysSkidmarks);
					}
				}

				
				if(usesSurface)
				{
					// scale by the wheel load

					float colliderSkidValue = Mathf.Clamp01(hit.force / col.suspensionSpring.spring);
					// Load scaling, for example force 20000 against spring 40000, gives 0.5. It is
					// clamped to at most 1.
					wheelData.skidValue *= colliderSkidValue;
					
					// add skidmarks
					float skidmarkValue = wheelData.skidValue;
					// Here the mark depends on load alone, so it is drawn even without slip.
					if(alwaysDrawSkidmarks && wheelData.groundSpeed.magnitude > 0.01f)
						skidmarkValue = colliderSkidValue;

					if(skidmarkValue > 0)
					{
						// The hit point is pushed ahead by wheel velocity times t to make up for
						// the skipped frames. The returned index chains the segments, and -1
						// starts a new mark next time.
						if(isStaticSurface && m_skidmarks)
							wheelData.lastSkidmark = m_skidmarks.AddSkidMark(hit.point + wheelData.wheelVelocity * t + transform.right * wheelData.skidmarkOffset, hit.normal, skidmarkValue, skidmarksWidth, wheelData.lastSkidmark);
						else
							wheelData.lastSkidmark = -1;
					}
					else
						wheelData.lastSkidmark = -1;
				}
				else
				{
					// soft surface: no skidmarks, report the negative rolling speed instead

					wheelData.skidValue = -Mathf.Max(Mathf.Abs(wheelData.angularVelocity) * col.radius * Wheel.transform.lossyScale.y, wheelData.groundSpeed.magnitude);
					// The negative value is the larger of rim speed and ground speed, so readers
					// can tell soft from hard ground by the sign.
					wheelData.lastSkidmark = -1;
				}
				
				
				// compute skid smoke

				float smokeSkidmarks, smokeLinmarks;

				if(usesSurface)
				{
					smokeSkidmarks = Mathf.InverseLerp(forwardSmokeBegin, forwardSmokeBegin + forwardSmokeRange, Mathf.Abs(Wheel.getForwardSlipRatio()));
					smokeLinmarks = Mathf.InverseLerp(sidewaysSmokeBegin, sidewaysSmokeBegin + sidewaysSmokeRange, Mathf.Abs(Wheel.getSidewaysSlipRatio())) * Wheel.getDriftFactor();
				}
				else
				{
					smokeSkidmarks = 0;
					smokeLinmarks = 0;
				}

				var smokeSkidValue = Mathf.Max(smokeSkidmarks, smokeLinmarks);
				
				var skidIntensity = wheelData.skidSmokeIntensity;
				// Sideways drift lifts the intensity timer straight to smokeLinmarks *
				// smokePeakTime. Example: 0.5 gives 4 s.
				if(smokeLinmarks > 0 && skidIntensity < smokeLinmarks * smokePeakTime)
				{
					skidIntensity = smokeLinmarks * smokePeakTime;
				}

				// enforce skid on wheels while initiating brakes
				// do NOT enforce skidmarks if there is no appreciable forwards speed

				float forwardSmokeAllowance = Mathf.Min(forwardSmokeBegin, 2f);
				
				if(usesSurface && longSlipValue < 0)
				{
					if(Mathf.Abs(Wheel.getForwardSlipRatio()) >= forwardSmokeAllowance)
					{
						smokeSkidmarks = Mathf.InverseLerp(forwardSmokeBegin, forwardSmokeBegin + forwardSmokeRange, Mathf.Abs(wheelData.groundSpeed.z + forwardSmokeAllowance));
						smokeSkidValue = Mathf.Max(smokeSkidmarks, smokeLinmarks);
						
						// Brake onset starts the timer at smokeStartTime, where the visible smoke
						// is still zero.
						if(skidIntensity < smokeStartTime)
						{
							skidIntensity = smokeStartTime;
						}
					}
				}

				if(smokeSkidValue > 0)
				{
					skidIntensity += t;
				}
				else
				{
					skidIntensity -= t;
				}

				if(skidIntensity > smokeMaxTime)
				{
					skidIntensity = smokeMaxTime;
				}
				else if(skidIntensity < 0)
				{
					skidIntensity = 0;
				}

				// Timer in seconds mapped to a factor: with defaults, 0 below 2 s and full at 8 s.
				// A timer of 5 s gives 0.5.
				smokeSkidValue *= Mathf.InverseLerp(smokeStartTime, smokePeakTime, skidIntensity);


				// finally emit smoke
				var position = hit.point + transform.up * col.radius * Wheel.transform.lossyScale.y * 0.5f + transform.right * wheelData.skidmarkOffset;

				// Particle energy is multiplied by smokeSkidValue, so weaker smoke dies sooner.
				if(smokeSkidValue > 0 && m_skidSmoke != null)
				{
					// emit smoke
					
					// time and rate
					var rate = UnityEngine.Random.Range(m_skidSmoke.minEmission, m_skidSmoke.maxEmission);
					var skidTime = wheelData.skidSmokeTime * rate;
					var now = Time.time * rate;
					
					// simulate emission from this fixed timestamp to the present
					var count = Mathf.CeilToInt(now) - Mathf.CeilToInt(skidTime);
					// Particles are emitted on a fixed grid of rate-per-second slots, so the count
					// is the number of whole slots crossed since the last smoke update. Example:
					// rate 50, last update 10.00 s, now 10.05 s gives ceil(502.5) - ceil(500) = 3
					// particles.
					var startNumber = Mathf.CeilToInt(skidTime);
					
					// velocity in the right fashion
					var velocity = col.transform.TransformDirection(m_skidSmoke.localVelocity) + m_skidSmoke.worldVelocity;
					
					// Moving earth - this amplifies movements of the wheel to create some upheaval of particles from forwards motion
					velocity += Pivot.forward * (wheelData.groundSpeed.z - groundSpeedForward) * 0.125f;
					// The first term is zero while the wheel rolls freely and grows with wheelspin
					// or lock.
					velocity += wheelData.wheelVelocity * m_skidSmoke.emitterVelocityScale;
					
					// Each particle is placed between the previous and the current smoke position
					// by its slot's time. In the example the factors are 0, 0.4 and 0.8, so a fast
					// wheel leaves a continuous trail instead of clumps.
					for(var i=0; i<count; i++)
					{
						// interpolation factor
						var factor = Mathf.InverseLerp(skidTime, now, (startNumber + i));
						
						// variation in velocity
						var dir = new Vector3(
							UnityEngine.Random.Range(-0.3f, 0.3f),
							UnityEngine.Random.Range(-0.2f, 0.2f),
							UnityEngine.Random.Range(-0.2f, 0.2f)
						);
						var rndVelocity = new Vector3(
							UnityEngine.Random.Range(-m_skidSmoke.rndVelocity.x, m_skidSmoke.rndVelocity.x),
							UnityEngine.Random.Range(-m_skidSmoke.rndVelocity.y, m_skidSmoke.rndVelocity.y),
							UnityEngine.Random.Range(-m_skidSmoke.rndVelocity.z, m_skidSmoke.rndVelocity.z)
						);
						
						// variation in emitter properties
						var size = UnityEngine.Random.Range(m_skidSmoke.minSize, m_skidSmoke.maxSize);
						var energy = UnityEngine.Random.Range(m_skidSmoke.minEnergy, m_skidSmoke.maxEnergy);
						var emitRotation = m_skidSmoke.rndRotation ? (UnityEngine.Random.value * 360f) : 0f;
						var rotation = m_skidSmoke.angularVelocity + (UnityEngine.Random.Range(-m_skidSmoke.rndAngularVelocity, m_skidSmoke.rndAngularVelocity));
						
						// emit
						m_skidSmoke.Emit(
							Vector3.Lerp(wheelData.skidSmokePos, position, factor) + dir,
							velocity + rndVelocity,
							size,
							energy * smokeSkidValue,
							Color.white,
							emitRotation,
							rotation
						);
					}
				}
				
				// These three values must be stored on every processed update, even with no smoke.
				// Otherwise the next slot count would cover the whole idle gap and burst out many
				// particles at once.
				wheelData.skidSmokeTime = Time.time;
				wheelData.skidSmokePos = position;
				wheelData.skidSmokeIntensity = skidIntensity;
			}
		}
		else
		{
			// rpm * 6 is degrees per second. Example: 60 rpm gives 360 °/s, about 6.28 rad/s.
			wheelData.angularVelocity = col.rpm * 6 * Mathf.Deg2Rad;
			
			wheelData.suspensionStress = -wheelData.lastSuspensionForce;
			wheelData.lastSuspensionForce = 0;
			wheelData.skidValue = 0;
			wheelData.lastSkidmark = -1;
			
			// Time and position are kept current while airborne, so the first grounded emission
			// starts at the wheel's bottom and does not backfill the time spent in the air.
			wheelData.skidSmokeTime = Time.time;
			wheelData.skidSmokePos = Wheel.transform.position
					- Wheel.transform.up * ((col.suspensionDistance + col.radius * 0.5f) * Wheel.transform.lossyScale.y)
					+ transform.right * wheelData.skidmarkOffset;
			// Intensity may drop below zero here. It is only clamped again when the wheel is next
			// grounded.
			wheelData.skidSmokeIntensity -= Time.deltaTime;
		}

		// turn wheel mesh
		Graphic.Rotate(wheelData.angularVelocity * Mathf.Rad2Deg * Time.deltaTime, 0, 0);
	}
	
	
	public void DoWheelPosition(CarWheel Wheel, Transform WheelMesh, float steerAngle, WheelVisualData wheelData, int id)
	{
		// wheel position
		Vector3 position = new Vector3();
		bool hasGround = false;
		
		WheelCollider wheelCollider = Wheel.getWheelCollider();

		if( !disableRaycast )
		{
			RaycastHit GroundHit;

			if(Physics.Raycast(Wheel.transform.position, -Wheel.transform.up, out GroundHit, (wheelCollider.suspensionDistance + wheelCollider.radius) * Wheel.transform.lossyScale.y, layerMaskGun))
			{
				// The mesh centre sits one scaled radius above the ground, minus
				// wheelGroundedBias, so it sinks slightly into the ground.
				position = GroundHit.point + Wheel.transform.up * (wheelCollider.radius * Wheel.transform.lossyScale.y - wheelGroundedBias) + transform.right * wheelData.colliderOffset;
				hasGround = true;
			}
		}
		else
		{
			WheelHit Hit;
			if( wheelCollider.GetGroundHit(out Hit) )
			{
				// Projects the contact onto the wheel's up axis, so only its height along that
				// axis is used.
				position = Wheel.transform.position + Wheel.transform.up * (Wheel.transform.InverseTransformPoint(Hit.point).y + wheelCollider.radius * Wheel.transform.lossyScale.y - wheelGroundedBias) + transform.right * wheelData.colliderOffset;
				hasGround = true;
			}
		}
		
		if(hasGround)
		{
			WheelMesh.position = position;
		}
		else
		{
			// With no ground, the mesh hangs at full suspension travel.
			WheelMesh.position = Wheel.transform.position
				- Wheel.transform.up * (wheelCollider.suspensionDistance * Wheel.transform.lossyScale.y + wheelGroundedBias)
				+ transform.right * wheelData.colliderOffset;
		}
		
		// wheel orientation
		if(!wheelSide)
		{
			var eval = Wheel.transform.localEulerAngles.y + steerAngle;
			var euler = WheelMesh.localEulerAngles;
			euler.y = eval;
			WheelMesh.localEulerAngles = euler;

			eval = Wheel.transform.localEulerAngles.z;
			euler = WheelMesh.localEulerAngles;
			euler.z = eval;
			WheelMesh.localEulerAngles = euler;
		}
		else
		{
			// ids 1 and 3 are the left wheels; their meshes get 180 minus the collider's yaw.
			if(id == 1 || id == 3)
			{
				var eval = 180 - Wheel.transform.localEulerAngles.y + steerAngle;
				var euler = WheelMesh.localEulerAngles;
				euler.y = eval;
				WheelMesh.localEulerAngles = euler;
			}
			if(id == 2 || id == 4)
			{
				var eval = Wheel.transform.localEulerAngles.y + steerAngle;
				var euler = WheelMesh.localEulerAngles;
				euler.y = eval;
				WheelMesh.localEulerAngles = euler;
			}
		}
	}
	
	
	/// <summary>
	/// Used for x6: left wheels are always mirrored here, whatever wheelSide says.
	/// </summary>
	public void DoWheelPosition6x6 (CarWheel Wheel, Transform WheelMesh, Transform PivotWheel, float steerAngle, WheelVisualData wheelData, int id)
	{
		// wheel position
		Vector3 position = new Vector3();
		bool hasGround = false;
		
		WheelCollider wheelCollider = Wheel.getWheelCollider();
		
		if( !disableRaycast )
		{
			RaycastHit GroundHit;
			if(Physics.Raycast(Wheel.transform.position, -Wheel.transform.up, out GroundHit, (wheelCollider.suspensionDistance + wheelCollider.radius) * Wheel.transform.lossyScale.y, layerMaskGun))
			{
				position = GroundHit.point + Wheel.transform.up * (wheelCollider.radius * Wheel.transform.lossyScale.y - wheelGroundedBias) + transform.right * wheelData.colliderOffset;
				hasGround = true;
			}
		}
		else
		{
			WheelHit Hit;
			if( wheelCollider.GetGroundHit(out Hit) )
			{
				position = Hit.point + Wheel.transform.up * (wheelCollider.radius * Wheel.transform.lossyScale.y - wheelGroundedBias) + transform.right * wheelData.colliderOffset;
				hasGround = true;
			}
		}
		
		if(hasGround)
		{
			// Only the ground height is used; x and z stay locked to the pivot.
			WheelMesh.position = new Vector3(PivotWheel.position.x, position.y, PivotWheel.position.z);
		}
		else
		{
			// In the air, the mesh drops half the extended travel below the pivot.
			WheelMesh.position = PivotWheel.transform.position
				- PivotWheel.transform.up * (wheelCollider.suspensionDistance * Wheel.transform.lossyScale.y + wheelGroundedBias) / 2;
		}
		
		// wheel orientation
		if(id == 1 || id == 3)
		{
			var eval = 180 - Wheel.transform.localEulerAngles.y + steerAngle;
			var euler = WheelMesh.localEulerAngles;
			euler.y = eval;
			WheelMesh.localEulerAngles = euler;
		}
		if(id == 2 || id == 4)
		{
			var eval = Wheel.transform.localEulerAngles.y + steerAngle;
			var euler = WheelMesh.localEulerAngles;
			euler.y = eval;
			WheelMesh.localEulerAngles = euler;
		}

		var eval2 = Wheel.transform.localEulerAngles.z;
		var euler2 = WheelMesh.localEulerAngles;
		euler2.z = eval2;
		WheelMesh.localEulerAngles = euler2;
	}
	
	
	/// <summary>
	/// Example: 600 rpm on radius 0.5 gives 2π · 0.5 · 600 / 60 ≈ 31.4 m/s.
	/// </summary>
	public float RpmToMs(float Rpm, float Radius)
	{
		return 2 * Mathf.PI * Radius * Rpm / 60;
	}
	
	
	/// <summary>
	/// Radius must be non-zero.
	/// </summary>
	public float MsToRpm(float Ms, float Radius)
	{
		return 60 * Ms / (2 * Mathf.PI * Radius);
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	private void ProcessImpacts()
	{
		var earlySnap = Time.time - m_lastImpactTime >= impactInterval;

		if(earlySnap && m_sumImpactCount > 0)
		{
			localImpactPosition = m_sumImpactPosition / m_sumImpactCount;
			localImpactVelocity = m_sumImpactVelocity;
			// Integer division: with 3 impacts, at least 2 must be soft; with 1, that one must be
			// soft.
			localImpactSoftSurface = m_sumImpactCountSoft > m_sumImpactCount / 2;
			
			localDragPositionDiscrete = localDragPosition;
			localDragVelocityDiscrete = localDragVelocity;
			
			m_sumImpactCount = 0;
			m_sumImpactCountSoft = 0;
			m_sumImpactPosition = Vector3.zero;
			m_sumImpactVelocity = Vector3.zero;
			
			// The next snapshot is allowed after impactInterval * (1 + k), with k random in
			// ±impactIntervalRandom. With the defaults that is 0.12 to 0.28 s.
			m_lastImpactTime = Time.time + (impactInterval * UnityEngine.Random.Range(-impactIntervalRandom, impactIntervalRandom));
		}
		else
		{
			// Impact outputs are non-zero for one frame only. The drag position keeps its last
			// value and only its velocity is cleared.
			localImpactPosition = Vector3.zero;
			localImpactVelocity = Vector3.zero;
			localDragVelocityDiscrete = Vector3.zero;
		}
	}
	
	
	private void ProcessDrags(Vector3 dragPosition, Vector3 dragVelocity, bool dragSoftSurface)
	{
		// smooth the drag values
		
		if(dragVelocity.sqrMagnitude > 0.001f)
		{
			localDragPosition = Vector3.Lerp(localDragPosition, dragPosition, 10f * Time.deltaTime);
			localDragVelocity = Vector3.Lerp(localDragVelocity, dragVelocity, 20f * Time.deltaTime);
			
            localDragSoftSurface = dragSoftSurface;
		}
		else
		{
			localDragVelocity = Vector3.Lerp(localDragVelocity, Vector3.zero, 10f * Time.deltaTime);
		}
	}
	
	
	private void ProcessContacts(Collision col, bool forceImpact)
	{
		var impactCount = 0;
		var impactSoftCount = 0;
		var impactPosition = Vector3.zero;
		var impactVelocity = Vector3.zero;
		
		var dragCount = 0;
		var dragSoftCount = 0;
		var dragPosition = Vector3.zero;
		var dragVelocity = Vector3.zero;
		
		var speedTreeshold = impactMinSpeed * impactMinSpeed;
		
		foreach(var contact in col.contacts)
		{
			// get context
			var thisCollider = contact.thisCollider;
			var otherCollider = contact.otherCollider;
			
			// Contacts may list our collider as otherCollider; they are swapped so thisCollider
			// always belongs to this body.
			if(thisCollider == null || thisCollider.attachedRigidbody != GetComponent<Rigidbody>())
			{
				thisCollider = contact.otherCollider;
				otherCollider = contact.thisCollider;
			}
			
			if(thisCollider != null && thisCollider.GetType() == typeof(WheelCollider))
				continue;
			if(otherCollider != null && otherCollider.GetType() == typeof(WheelCollider))
				continue;
			
			// find impact speed vector
			
			var impactVector = GetComponent<Rigidbody>().GetPointVelocity(contact.point);
			if(otherCollider != null && otherCollider.attachedRigidbody != null)
				impactVector -= otherCollider.attachedRigidbody.GetPointVelocity(contact.point);
			
			// convert to normal direction speed
			
			var impactSpeed = Vector3.Dot(impactVector, contact.normal);

			// && binds tighter than ||, so a contact counts as an impact either by its own normal
			// speed, or, on the first contact only, when the whole collision moves faster than
			// impactMinSpeed.
			if(impactSpeed < -impactThreeshold || forceImpact && col.relativeVelocity.sqrMagnitude > speedTreeshold)
			{
				impactCount++;
				impactPosition += contact.point;
				// relativeVelocity is the same for every contact of a collision, so the average
				// added to the sum equals it.
				impactVelocity += col.relativeVelocity;
				
				
				// look for soft surface
				
				if(otherCollider != null && !IsHardSurface(otherCollider))
					impactSoftCount++;
			}
			else if(impactSpeed < impactThreeshold) // slow contacts count as drag
			{
				// Contacts whose normal speed lies between -impactThreeshold and +impactThreeshold
				// count as drag. Faster separating contacts are dropped.
				dragCount++;
				dragPosition += contact.point;
				dragVelocity += impactVector;

				// look for soft surface
				if(otherCollider != null && !IsHardSurface(otherCollider))
					dragSoftCount++;
			}
		}

		if(impactCount > 0)
		{
			impactPosition /= impactCount;
			impactVelocity /= impactCount;
			
			// add this impact to global sum
			m_sumImpactCount++;
			
			// Each collision adds a single entry to the sums, however many contacts it had.
			m_sumImpactPosition += transform.InverseTransformPoint(impactPosition);
			m_sumImpactVelocity += transform.InverseTransformDirection(impactVelocity);
			
			// deal with impact soft surfaces
			
			if(impactSoftCount > impactCount / 2)
				m_sumImpactCountSoft++;
		}

		if(dragCount > 0)
		{
			dragPosition /= dragCount;
			dragVelocity /= dragCount;
			
			// process drag physics
			ProcessDrags(transform.InverseTransformPoint(dragPosition), transform.InverseTransformDirection(dragVelocity), dragSoftCount > dragCount / 2);
		}
	}
	
	
	public void OnCollisionEnter(Collision collision)
	{
		ProcessContacts(collision, true);
	}
	
	
	public void OnCollisionStay(Collision collision)
	{
		ProcessContacts(collision, false);
	}
	
	
	public static float Lin2Log(float value)
	{
		// ln(|v| + 1) keeping the sign: 0 stays 0, and 9 gives about 2.30.
		return Mathf.Log(Mathf.Abs(value) + 1f) * Mathf.Sign(value);
	}
	
	public static Vector3 Lin2Log(Vector3 value)
	{
		// Keeps the direction and shortens the length to ln(length + 1). It never lengthens the
		// vector.
		return Vector3.ClampMagnitude(value, Lin2Log(value.magnitude));
	}
}
