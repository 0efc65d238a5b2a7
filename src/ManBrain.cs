/*
 * Drives a scripted rescue character, with stepAnim as the state that Update's switch advances.
 * The character idles and waves until GoLadder starts a walk to a point just behind the object
 * named "Player", which is found in Awake. It then turns to match that object's heading and
 * climbs. When the climb ends, HidePerso or every HidePersons entry is deactivated. OutCopter
 * reactivates them and sends the man to a spot beside that object. moveGo steers through
 * Param2Point and returns the remaining flat distance that ends each walk. A layer-8 trigger kills
 * him while stepAnim is not negative.
 */
using UnityEngine;

public class ManBrain : MonoBehaviour {
	private Animator myAnim;
	public GameObject HidePerso;
	public bool multimplePerso;
	public GameObject [] HidePersons;
	public int stepAnim;
	// 0 = Idle
	// 1 = Waving
	// 2 = Go to Ladder
	// 22 = Last rotation
	// 3 = ClimbLadder
	// 10 = in heli
	// 11 = OutHeli
	// 12 = Idle
	// - 1 = Die

	public float MAXSPEED = 0.3f;
	public float MAXTURN = 2.0f;
	private float coefSpeedClimb = 1.8f;
	private float coefSpeedWalk = 1.9f;
	
	public AudioSource audioDeath;
	
	private Transform thisTransform;
	private Transform myCar;
	private Param2Point myParam2Point;
	private Transform ladderCheck;
	
	private Vector3 vGoal;
	
	private float countTime;
	
	float currentSpeedMove;
	float currentSpeedTurn;
	
	float nbRandom;
	
	float currentY;
	
	public bool stopRotation;
	public float rotationY;
	
	public bool testGoLadder;
	// Use this for initialization
	void Awake () {
		myAnim = GetComponent<Animator>();
		myAnim.Play("idle3");
		stepAnim = 0;
		// Starting at 2 with nbRandom at 1, the first wave comes about 2 seconds later, since case
		// 0 waits until countTime passes 3 + nbRandom.
		countTime = 2.0f;
		thisTransform = transform;
		myParam2Point = new Param2Point();

		myCar = GameObject.Find("Player").transform;
		ladderCheck = myCar;
		nbRandom = 1;
		audio.volume = 0.7f;
	}
	
	public void GoLadder()
	{
		stepAnim = 2;
		Destroy(GetComponent<Collider>());
		myAnim.CrossFade("walking",0.1f);
		myAnim.speed = coefSpeedWalk;
		currentSpeedMove = 0;
		currentSpeedTurn = 0;
	}
	private void ClimbLadder()
	{
		stopRotation = true;
		// Height rises by 0.55 × 1.8 = 0.99 units per second relative to vGoal, which is
		// recomputed every frame, so the climber follows the car as it moves.
		currentY += Time.deltaTime * 0.55f*coefSpeedClimb;
		Vector3 newPos = vGoal;
		newPos.y += currentY;
		thisTransform.position = newPos;
		
	}
	private void SafeInCopter()
	{
		stopRotation= false;
		stepAnim = 10;
		if(!multimplePerso)
		{
			HidePerso.SetActive(false);
		}else{
			for(int i = 0;i<HidePersons.Length;i++)
			{
				HidePersons[i].SetActive(false);
			}
		}
	}
	public void OutCopter()
	{
		stepAnim = 11;
		if(!multimplePerso)
		{
		HidePerso.SetActive(true);
		}else{
			for(int i = 0;i<HidePersons.Length;i++)
			{
				HidePersons[i].SetActive(true);
			}
		}
		myAnim.Play("walking");
		
		// Places the man 1.5 units to the car's right and 0.8 units below its pivot, facing
		// 130 degrees off its heading.
		thisTransform.eulerAngles = myCar.eulerAngles + Vector3.up * 130;
		thisTransform.position = myCar.position + myCar.right*1.5f-myCar.up*0.8f;
	}
	/// <summary>
	/// Eases toward ladderCheck's heading at deltaTime × 7 per frame and returns true once within 4
	/// degrees; with stopRotation set, the angle is only tested.
	/// </summary>
	public bool movePositonCorrect()
	{
		float goalNewRotation = ladderCheck.eulerAngles.y;
		
		float currentRotation = thisTransform.eulerAngles.y;
		if(!stopRotation)
		{
		currentRotation = Mathf.LerpAngle(currentRotation, goalNewRotation, Time.deltaTime*7);
		Vector3 newRotation = thisTransform.eulerAngles;
		newRotation.y = currentRotation;
		thisTransform.eulerAngles = newRotation;
		}
		if(Mathf.Abs(Mathf.DeltaAngle(currentRotation,goalNewRotation))<4.0f)
		{
		return true;
		}else{
			return false;
		}
	}
	// Update is called once per frame
	void Update () {
		if(testGoLadder)
		{
			GoLadder();
			testGoLadder = false;
		}

		// GET GOAL
		vGoal = myCar.position - myCar.forward * 0.45f;
		
		switch(stepAnim)
		{
		// SEE HELICOPTER
		case 0:
			countTime += Time.deltaTime;
			if(countTime>3.0f+nbRandom)
			{
				countTime = 0;
				stepAnim = 1;
				myAnim.CrossFade("waving", 0.3f);
				audio.Play();
			}
			break;
		// WAVING
		case 1:
			countTime += Time.deltaTime;
			if(countTime>=2.5f)
			{
				countTime = 0;
				stepAnim = 0;
				myAnim.CrossFade("idle3", 0.3f);
				// Integer Random.Range excludes the upper bound, so nbRandom is 0, 1 or 2 and the
				// next idle lasts more than 3, 4 or 5 seconds.
				nbRandom = Random.Range(0,3);
			}
			break;

		// GO TO LADDER
		case 2:
			float valueParam = moveGo(vGoal);
		
			if(valueParam<0.2f)
			{
				stepAnim = 22;
				myAnim.speed = 0.2f;
				
			}
			break;
		// LAST ROTATION
		case 22:
			if(movePositonCorrect())
			{
				stepAnim = 3;
				countTime =0;
				myAnim.speed = coefSpeedClimb;
				myAnim.CrossFade("climbing", 0.3f);
				// Starts currentY at the man's present offset from vGoal so his height does not
				// jump when ClimbLadder places him on vGoal.
				currentY = thisTransform.position.y-vGoal.y;
			}
			break;
		// CLIMB LADDER
		case 3:
			ClimbLadder();
		if(stopRotation)
		{
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,rotationY,transform.eulerAngles.z);
		}
			// The climb ends within 2 units below vGoal: starting 5 below, currentY goes from -5
			// to -2 in about 3 seconds at 0.99 per second.
			if(vGoal.y-thisTransform.position.y <= 2.0f)
			{
				SafeInCopter();
			}
			break;
		// GO TO TRUCK
		case 11:
			valueParam = moveGo(myCar.position + myCar.right*4.0f);
			Debug.DrawLine(myCar.position, myCar.position + myCar.right*4.0f);
		
			if(valueParam<1.0f)
			{
				stepAnim = 12;
				myAnim.speed = 1;
				myAnim.CrossFade("idle3",0.3f);

			}
			break;
		}
	}
	private float moveGo(Vector3 goal)
	{
		myParam2Point.calculParam(thisTransform.position, goal,thisTransform.eulerAngles.y);
		// Forward speed is half the distance, kept between 0.6 and 1.0: 3 units away gives 1.0,
		// while 1 unit gives 0.5, which is raised to 0.6.
		float speedMove = Mathf.Clamp(myParam2Point.distanceXZ*0.5f,0.6f,1.0f);
		
		// TURN
		float speedTurn = Mathf.Clamp(myParam2Point.angleXZ/35.0f,-1,1);
		currentSpeedTurn = Mathf.Lerp(currentSpeedTurn,speedTurn,Time.deltaTime*4);
		if(!stopRotation)
		{
		Vector3 newRotation = thisTransform.eulerAngles;
		newRotation.y += currentSpeedTurn*Time.deltaTime*MAXTURN;
		thisTransform.eulerAngles = newRotation;
		}
		// SPEED ANIM
		currentSpeedMove = Mathf.Lerp(currentSpeedMove, speedMove, Time.deltaTime*4);
		myAnim.speed = Mathf.Clamp01(currentSpeedMove*1.2f);
		
		
		Vector3 newPos = thisTransform.position;
		// Sine gives the x share of the heading and cosine the z share, so a heading of 0 walks
		// along +z.
		newPos.x += currentSpeedMove * Time.deltaTime*MAXSPEED*coefSpeedWalk*Mathf.Sin(thisTransform.eulerAngles.y*Mathf.Deg2Rad);
		newPos.z += currentSpeedMove * Time.deltaTime*MAXSPEED*coefSpeedWalk*Mathf.Cos(thisTransform.eulerAngles.y*Mathf.Deg2Rad);
		thisTransform.position = newPos;
		return myParam2Point.distanceXZ;
	}
	private void Death()
	{
		stepAnim = -1;
		myAnim.CrossFade("death",1.0f);
		audioDeath.Play();
		Invoke("TellManDeath",1.0f);
	}
	private void TellManDeath()
	{
		Write myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "The hiker is dead";
		GameObject.Find("Missions").GetComponent<ManageMission>().LostMission();
	}
	void OnTriggerEnter(Collider check)
	{
		// Death sets stepAnim to -1, so this check keeps Death from running twice.
		if(check.gameObject.layer == 8 && stepAnim>=0)
		{
			Death();
		}
	}
}
