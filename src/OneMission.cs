/// <summary>
/// One entry of the mission catalogue, filled by InitMissions.
/// </summary>
public class OneMission {
	public int Id;
	public int Type;
	public bool HasSB;
	public int TypeSB;
	public float star3;
	public float star2;
	public string starmsg;
	public string starunite;
	public string starsigne2;
	public string starsigne3;
	public string line1;
	public string line2;
	public string introCam1;
	public string introCam2;
	public string introCam3;
	public float opt1;
	public float opt2;
	public float opt3;
	public bool isGyrophare;
}
