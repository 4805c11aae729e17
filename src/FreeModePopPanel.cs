/*
 * Offers free mode for real money. OnRealMoneyBuy passes this component and freeModeKey to
 * BillItem, and the BuySucceeded override hides the panel, fires UnlockMode for whatever listeners
 * are wired in the inspector, and logs success. Both analytics calls are gated by isuseAnalytics.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class FreeModePopPanel : ZallalinComponent {

	public bool isuseAnalytics;
	public string analyticsKey;

	public Text destStar;
	public Text nowStar;

	public Text destStar2;
	public Text nowStar2;

	public Image ProsessSliderImage;

	public Text destStar3;

	public string freeModePrice = "$3.99";
	public string freeModeKey = "FreeModeKey_6";
	public Text freeModeFriceText;

	public GameObject LockFreemodeImage;
	public GameObject nomalFreemodeImage;
	public Text priceText;
	public UnityEvent UnlockMode = new UnityEvent();

	void Awake(){
		// This is done in Awake, so ModeInfo's first-launch PlayerPrefs keys exist before any
		// Start in the scene reads them.
		ModeInfo.GetSington ().GameStartSet();
	}
	
	// Use this for initialization
	void Start () {
		FreshStarNumber ();
	}

	public void HideFreePanel(){

	}

	public void FreshStarNumber(){

	}

	public void OnRealMoneyBuy()
	{
		ZallalinSDK.Instance ().BillItem (this, freeModeKey);
		AnalyticsEvent.CheckLogEvent(isuseAnalytics,()=>  
		AnalyticsEvent.LogUnlockItemClickEvent (analyticsKey,"ByDollar"));
	}

	public override void BuySucceeded ()
	{
		HideFreePanel ();
		UnlockMode.Invoke ();
		AnalyticsEvent.CheckLogEvent(isuseAnalytics,()=>  
		AnalyticsEvent.LogUnlockItemSuccessEvent (analyticsKey,"ByDollar"));
	}
}
