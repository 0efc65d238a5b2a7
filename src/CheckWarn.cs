/*
 * Drives one checkpoint: it shows or hides its own material, forwards player crossings to
 * whichever mission controller matches the mission type, and records AI crossings for each lap.
 * Each checkpoint links to the next and previous ones, so the controllers can walk the course.
 */
using UnityEngine;

public class CheckWarn : MonoBehaviour
{
	public CheckWarn nextCheck;
	public CheckWarn previousCheck;
    //gestion clignotement
    private Material thisRenderer;
    public Color color1;
    private Color color2;
    Color colorPerso;
	public bool StayActive;
	/// <summary>
	/// Texture tiling applied in Awake; it only changes the material when a value differs from 1.
	/// </summary>
	public int TilingX = 1;
	public int TilingY = 1;

	
	
	public bool isActive;

	/// <summary>
	/// One entry per lap (opt1 laps); each holds the AI cars that have crossed this checkpoint
	/// during that lap. RaceCheckpoint reads it to work out the player's position.
	/// </summary>
	public RacePosition[] AIPassCheckByTour;
	private CheckMain myCheckmain;
	private RaceCheckpoint myRace;

	private void Awake ()
	{
		colorPerso = new Color(0.0f, 0.29803924f, 1.0f, 0.5686275f);
		thisRenderer = renderer.material;
		if(Config.currentMISSION.Type == Config.M_SLALOM | Config.currentMISSION.Type == Config.M_SPEED_TRAP ){
			//start slalom mission 
			myCheckmain = (CheckMain)GameObject.Find("Mission").GetComponent(typeof(CheckMain));	
		}else if (Config.currentMISSION.Type == Config.M_RACE_OPPONENT){
			//start an race mission
			myRace = (RaceCheckpoint)transform.parent.GetComponent(typeof(RaceCheckpoint));	
		}
		
		color2 = new Color(0f,0f,0f,0f);
		thisRenderer.color = color2;
		
		// With TilingX 3 and TilingY 1, the else branch gives a scale of (3, 2); with both values
		// at 1, the texture is left as it is.
		if(TilingX != 1 && TilingY != 1){
			thisRenderer.SetTextureScale("_MainTex", new Vector2(TilingX,TilingY) );
		}else if (TilingX != 1){
			thisRenderer.SetTextureScale("_MainTex", new Vector2(TilingX, 2) );
		}

		// Starts every checkpoint inactive: with StayActive it stays in the scene with the
		// transparent colour, and otherwise its GameObject is disabled until startClignote is
		// called.
		stopClignote();
	}
	
	void Start ()
	{
		// The array length is the truncated opt1, while the loop bound compares against the float
		// opt1 itself.
		AIPassCheckByTour = new RacePosition[(int)Config.currentMISSION.opt1];
        for (int i=0; i < Config.currentMISSION.opt1; i++) {
            AIPassCheckByTour[i] = new RacePosition();
        }
	}
	
	public void stopClignote ()
	{
        isActive = false;
		if(StayActive){
			thisRenderer.color = color2;
		}else{
			gameObject.SetActive(false);	
		}
	}
	
	public void startClignote ()
	{
        isActive = true;
        gameObject.SetActive(true);
        thisRenderer.color = colorPerso;
	}
	
	
	private void OnTriggerEnter (Collider check)
	{
		//if check point trigger by player
		if(isActive  & check.gameObject.layer == 8){
			if(Config.currentMISSION.Type == Config.M_SLALOM | Config.currentMISSION.Type == Config.M_SPEED_TRAP ){
				myCheckmain.validCheckPoint();
			}else if (Config.currentMISSION.Type == Config.M_RACE_OPPONENT){
				myRace.validCheckPoint();
			}
		}else if(check.gameObject.layer == 12)//if AI crossing
		{
			AIMain currentAI = check.transform.parent.parent.GetComponent<AIMain>();
			
			// Records the AI under its current lap; a negative nbTour is not recorded.
			if(currentAI.nbTour >= 0) AIPassCheckByTour[currentAI.nbTour].listAiCar.Add(currentAI);
			
				
			// Crossing the checkpoint that ends the chain counts as reaching the goal for that AI.
			if(nextCheck == null) {currentAI.passGoal();}
		}
	}
}

public class RacePosition
{
	public System.Collections.Generic.List<AIMain> listAiCar;
	public RacePosition(){
		listAiCar = new System.Collections.Generic.List<AIMain>();
		listAiCar.Clear();
	}
}
