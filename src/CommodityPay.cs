/*
 * Payment dialog for one item. ToPay stores the item and shows its name, and ToBuy, which needs
 * ToPay to run first, spends the price and then either adds the item or refreshes an owned one
 * through ToSetResidueFood.
 */
using UnityEngine;
using UnityEngine.UI;
using static AllEnum;

public class CommodityPay : MonoBehaviour {

	public Text _nameText;
	InstrumentDic _instrument;
	public Text NameText {
		get {
			// Looked up again on every access rather than cached.
			_nameText = transform.Find ("Commodity_Name").GetComponent<Text> ();
			return _nameText;
		}
	}
	public void ToPay (InstrumentDic ins) {
		_instrument = ins;
		NameText.text = ins._name;
	}
	public void ToBuy () {
		AudioController._init.ToPlayClip ("ui");
		// A false result from ToAddGold stops the purchase before anything is granted.
		if (!Gold._init.ToAddGold (-_instrument._price, false)) {
			return;
		}
		if (GameController._init.ToGetHaveInstrument (_instrument._ID)) {
		    GameController._init.ToSetResidueFood (GameController._init.ToGetInstrument (_instrument._ID), _instrument._newResidueFood);
		}else {
		    GameController._init.ToAddNew (_instrument);
		}
		OpenEvent._init.ToOpenInformation ("购买成功 -" + _instrument._price);
		try {
			this.transform.parent.GetComponent<CommodityMask> ().BuyOK ();
		}catch {
			Debug.Log ("购买成功后的回调出现了错误！");
		}
		this.gameObject.SetActive (false);
	}

	public void ToCancel () {
		AudioController._init.ToPlayClip ("ui");
		this.gameObject.SetActive (false);
	}

}
