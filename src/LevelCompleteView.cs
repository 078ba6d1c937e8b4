using UnityEngine;

/// <summary>
/// Drives the end-of-level banners. LevelCompleted shows the completion text and, in multiplayer,
/// awards a position bonus. It then schedules the next-level banner. ShowChallenge plays the
/// rival-distance banner separately.
/// </summary>
public class LevelCompleteView : MonoBehaviour {
	public GameObject levelComplete;
	public GameObject nextLevel;
	public GameObject beatChallenge;
	public SpriteText status;
	public bool isMultiPlayer;
	public AudioSource winFx, loseFx;
	
	private int bonus = 1000;
	
	// Use this for initialization
	void Start () {
		// Speed 0 holds each banner still until LevelCompleted or ShowChallenge gives it a speed
		// and replays it from the start.
		levelComplete.GetComponent<Animator>().speed = 0;
		nextLevel.GetComponent<Animator>().speed = 0;
		beatChallenge.GetComponent<Animator>().speed = 0;
	}
	
	public void LevelCompleted (int val, bool isWin){
		if(val>0){
			levelComplete.GetComponent<SpriteText>().Text = "Level " + val + " Completed!";
			levelComplete.GetComponent<Animator>().speed = 1;
			levelComplete.GetComponent<Animator>().Play(0);
			
			if(isMultiPlayer){
				status.gameObject.SetActive(true);
				// A win pays 100 coins and a loss 10. The status colour is green-tinted for a win
				// and red-tinted for a loss.
				if(isWin){
					bonus = 100;
					status.Text = "1st Position (+"+bonus+" Coins)";
					status.Color = new Color(0.578f,0.95f,0.7f);
					if(Database.isSFXon){
					winFx.Play();
					}
				}
				else{
					bonus = 10;
					status.Text = "2nd Position (+"+bonus+" Coins)";
					status.Color = new Color(0.95f,0.578f,0.578f);
					if(Database.isSFXon){
					loseFx.Play();
					}
				}
				// The bonus goes into cash, and the HUD shows cash plus balance. For example, 400
				// cash and 600 balance display "1000".
				GameManager.instance.cash += bonus;
				GameManager.instance.HUDCoin.Text = (GameManager.instance.cash + GameManager.instance.balance).ToString();
			}
			else{status.gameObject.SetActive(false);}
		}
		// This runs even when val is 0 or less. For val 2 it reads "Next Level : 1500m".
		nextLevel.GetComponent<SpriteText>().Text = "Next Level : "+((val+1)*500)+"m";
		
		// The 1.7 s delay makes the next-level banner follow the completion banner instead of
		// overlapping its start.
		Invoke("NextLevelPlay", 1.7f);
	}
	
	void NextLevelPlay(){
		nextLevel.GetComponent<Animator>().speed = 1;
		nextLevel.GetComponent<Animator>().Play(0);
	}
	
	public void ShowChallenge(int distance){
		beatChallenge.GetComponent<SpriteText>().Text = "Beat your enemy at "+distance+"m!";
		beatChallenge.GetComponent<Animator>().speed = 0.9f;
		beatChallenge.GetComponent<Animator>().Play(0);
	}
	
	
}
