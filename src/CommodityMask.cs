/*
 * Holds the shop panel's state: the selected CommodityButton, the description text and the Pay
 * dialog. Each enable clears the selection and hides payment, and BuyOK forwards a finished
 * purchase to the selected button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommodityMask : MonoBehaviour {

	public CommodityButton _targetCommodity;

	public CommodityPay _pay;
	public Text _commodityTxt;

	public CommodityPay Pay {
		get {
			if (_pay == null) {
				_pay = transform.Find ("Pay").GetComponent<CommodityPay> ();
			}
			return _pay;
		}
	}
	public Text CommodityTxt {
		get {
			if (_commodityTxt == null) {
				_commodityTxt = transform.Find ("Commodity_Text_BG/Commodity_Text").GetComponent<Text> ();
			}
			return _commodityTxt;
		}
	}


	private void OnEnable () {
		ToSetCommendTxt (null);
		_targetCommodity = null;
		Pay.gameObject.SetActive (false);
	}

	public void ToOpenPay (InstrumentDic commodity) {
		Pay.ToPay (commodity);
		Pay.gameObject.SetActive (true);
	}

	public void ToSetCommendButtonInstrument () {
		// Expects children named 1 to 12, and GameController._init._dic entries under the same
		// keys.
		for (int i = 1; i <= 12; i++) {
			transform.Find ("Commodity_ScollArea/Commodity_ScollGroup/" + i).GetComponent<CommodityButton> ().ToSetTxt (GameController._init._dic[i]);
		}
	}

	public void ToSetCommendTxt (string txt) {
		CommodityTxt.text = txt;
	}

	public void BuyOK () {
		// Uses Unity's null check; nothing is refreshed when no item is selected.
		if (_targetCommodity) {
			_targetCommodity.BuyOK ();
		}
	}
}
