/*
 * Reuses one dialog for info and confirmation messages. Each SwitchTo method first sends a trace
 * string through a static Java call. It then picks a button layout through ButtonConfiguration,
 * writes the body text and sets which handler name the OK button will invoke. ButtonConfiguration
 * also writes the title, so methods with a custom title must call it first and then overwrite the
 * title.
 */
using UnityEngine;

public class DialogueBox : MonoBehaviour {
	public SpriteText title;
	public SpriteText body;
	public UIButton okButton;
	public UIButton noButton;
	public GameObject watchAdsBt;
	/// <summary>
	/// Local x of the OK button when the No button is shown beside it. The single-button layout
	/// centres OK at 0 instead.
	/// </summary>
	float xPos = 240f;
	// Use this for initialization
	void Start () {
	}
	
	public void SwitchToLevelConfirmation () {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToLevelConfirmation 11");
		ButtonConfiguration(1);
		body.Text = "Do you want to unlock this level?";
		// The OK target is reassigned on every switch, so a dialog shown later does not keep this
		// handler.
		okButton.methodToInvoke = "UnlockLevel";
	}
	
	public void SwitchToCloudConfirmation () {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToCloudConfirmation 11");
		ButtonConfiguration(0);
		body.Text = "Please make sure your Google account auto-sync App Data in settings. Otherwise, your data may not uploaded and lost.";
		okButton.methodToInvoke = "UploadGhost";
	}
	
	
	public void SwitchToInsufficientFund()
	{
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToInsufficientFund 11");
		ButtonConfiguration(0);
		body.Text = "You don't have enough coins.";
		okButton.methodToInvoke = "CloseDialog";
	}
	
	public void SwitchToCarConfirmation () {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToCarConfirmation 1 11");
		ButtonConfiguration(1);
		body.Text = "Do you want to buy this vehicle?";
		okButton.methodToInvoke = "BuyCar";
	}
	
	public void SwitchToUpgradeConfirmation (int idx) {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToUpgradeConfirmation 1 11  idx:"+idx);
		ButtonConfiguration(1);
		
		// Indexes 0–4 describe upgrades. An index above 5 or below 0 matches no case, so the body
		// keeps the text of whichever dialog was shown before.
		switch(idx){
		case 0:
			body.Text = "Do you want to boost acceleration and top speed?";
			break;
		case 1:
			body.Text = "Do you want to boost the springs damping, to lower overall stiffness?";
			break;
		case 2:
			body.Text = "Do you want to boost tire's traction for better grip?";
			break;
		case 3:
			body.Text = "Do you want to upgrade the vehicle's frame for better stability and weight distribution?";
			break;
		case 4:
			body.Text = "Do you want to boost fuel tank capacity giving you more time before the next refill?";
			break;
		case 5:
			body.Text = "Wrong Choice";
			break;
		}
		okButton.methodToInvoke = "BuyUpgrade";
	}
	
	public void SwitchToInfo (int idx) {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToInfo 1 11  idx:"+idx);
		ButtonConfiguration(0);
		
		// Only indexes 0–4 set text. Any other index leaves the previous body text in place while
		// the layout still switches to Info.
		switch(idx){
		case 0:
			body.Text = "Play Offline with no distractions, and beat the distance record!";
			break;
		case 1:
			body.Text = "Play against your best race, will you become the shadow or will your shadow chase you?";
			break;
		case 2:
			body.Text = "Play against a challenging set of rivals one harder than the next throughout each level.";
			break;
		case 3:
			body.Text = "Play live against a random player across the world. Supports cross-platform play between iOS & Android.";
			break;
		case 4:
			body.Text = "Create a custom lobby to play with a friend. (Case Sensitive)";
			break;
		}
		okButton.methodToInvoke = "CloseDialog";
	}
	
	
	public void SwitchToAds () {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToAds 1 11");
		// Must run before the title line below, because it writes "Info" into the title, which the
		// next line then replaces.
		ButtonConfiguration(0);
		
		title.Text = "Congratulation";
		// The reward amount is read when the dialog opens, so it shows whatever value Database
		// holds at that moment.
		body.Text = "Successfully watch ads! You got "+Database.adsReward+" coins!";
		
		okButton.methodToInvoke = "CloseDialog";
	}
	
	public void SwitchToStarterPack () {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToStarterPack 1 11");
		ButtonConfiguration(0);
		
		title.Text = "Congratulation";
		body.Text = "You got a Mini Starter Pack :\nMini MX + 15.000 coins";
		
		okButton.methodToInvoke = "CloseDialog";
	}
	
	public void SwitchToSale () {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToSale 1 11");
		ButtonConfiguration(0);
		
		title.Text = "Indonesia Independence Day";
		body.Text = "Discounted 500.000 Coins for Rp 6.000 only!";
		
		okButton.methodToInvoke = "BuyCoins";
	}
	
	public void SwitchToDailyBonus (int bonus) {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox SwitchToDailyBonus 1 11 bonus:"+bonus);
		ButtonConfiguration(0);
		
		title.Text = "Daily Bonus";
		body.Text = "You got Daily Bonus : "+bonus+" coins";
		
		okButton.methodToInvoke = "CloseDialog";
	}
	
	/// <summary>
	/// Index 0 gives the single-button Info layout, with OK centred and No hidden. Index 1 gives
	/// the Confirm layout, with OK moved to xPos and No shown. Any other value leaves title and
	/// buttons as they were.
	/// </summary>
	void ButtonConfiguration (int idx) {
		new AndroidJavaClass("com.yyxx.infa.u2jgame").CallStatic("logi", "DialogueBox ButtonConfiguration 1 11 idx:" + idx);
		if(idx == 0){
			title.Text = "Info";
			// Only x changes; y and z are kept from the button's current position.
			okButton.transform.localPosition = new Vector3(0, okButton.transform.localPosition.y, okButton.transform.localPosition.z);
			noButton.gameObject.SetActive(false);
		}else if(idx == 1){
			title.Text = "Confirm";
			okButton.transform.localPosition = new Vector3(xPos, okButton.transform.localPosition.y, okButton.transform.localPosition.z);
			noButton.gameObject.SetActive(true);
		}
	}
}
