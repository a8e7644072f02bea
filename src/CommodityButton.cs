/*
 * Drives one shop item button: ToSetTxt fills it from an InstrumentDic, and taps select or buy
 * through the CommodityMask three parents up. The first tap highlights the item and shows its
 * description, and a second tap on the selected item opens payment. Items whose _destorySpeed is 0
 * are bought once, so when one is already owned its button is disabled and greyed.
 */
using UnityEngine;
using UnityEngine.UI;
using static AllEnum;

public class CommodityButton : MonoBehaviour {


	public int _ID;

	public string _name;
	public string _txt;

	Text _commodityName;
	Text _price;

	public CommodityMask _commodityMask;

	public InstrumentDic _instrument;

	public int _money;
	Image _bg;

	public Text Price {
		get {
			if (_price == null) {
				_price = transform.Find ("priceBG/price").GetComponent<Text> ();
			}
			return _price;
		}
	}
	public CommodityMask CommodityMask {
		get {
			if (_commodityMask == null) {
				_commodityMask = transform.parent.parent.parent.GetComponent<CommodityMask> ();
			}
			return _commodityMask;
		}
	}
	public Image BG {
		get {
			if (_bg == null) {
				_bg = transform.Find ("Image").GetComponent<Image> ();
			}
			return _bg;
		}
	}
	public Text CommodityName {
		get {
			if (_commodityName == null) {
				_commodityName = transform.GetComponentInChildren<Text> ();
			}
			return _commodityName;
		}
	}

	public void ToSetTxt (InstrumentDic _ins) {
		_instrument = _ins;
		transform.GetComponentInChildren<Button> ().onClick.AddListener (ToClick);
		BG.color = new Color (1, 1, 1);
		CommodityName.text = _instrument._name;
		// Only one-time items (_destorySpeed 0) check ownership; all other items always show their
		// price.
		if (_instrument._destorySpeed == 0) {
			if (GameController._init.ToGetHaveInstrument (_instrument._ID)) {
				Price.text = "已拥有";
				GetComponentInChildren<Button> ().enabled = false;
				GetComponentInChildren<Button> ().transform.GetComponent<Image >().color = new Color (0.7f, 0.7f, 0.7f);
			} else {
				Price.text = _instrument._price.ToString ();
			}
			return;
		} else {
			Price.text = _instrument._price.ToString ();
		}
	}

	/// <summary>
	/// Called after a purchase to redo the ownership check, so a just-bought one-time item switches
	/// to the owned state; other items are left as they are.
	/// </summary>
	public void BuyOK () {
		if (_instrument._destorySpeed == 0) {
			if (GameController._init.ToGetHaveInstrument (_instrument._ID)) {
				Price.text = "已拥有";
				GetComponentInChildren<Button> ().enabled = false;
				GetComponentInChildren<Button> ().transform.GetComponent<Image>().color = new Color (0.7f, 0.7f, 0.7f);
			}
			return;
		}
	}

	public void ToClick () {
		AudioController._init.ToPlayClip ("ui");
		if (this.CommodityMask._targetCommodity == this) {
			this.CommodityMask.ToOpenPay (_instrument);
		}else {
			// The previously selected button is reset to white before this one takes the orange
			// highlight.
			if (this.CommodityMask._targetCommodity != null) {
				this.CommodityMask._targetCommodity.BG.color = new Color (1, 1, 1); 
			}
			this.CommodityMask._targetCommodity = this;
			this.CommodityMask.ToSetCommendTxt (_instrument._introduceText);
			BG.color = new Color (249 / 255f, 88 / 255f, 0);
		}
	}
}
