/*
 * Opens the computer panel from a touch click, which calls ToOpenAD first, or from the middle
 * mouse button. Opening turns the computer light on and starts loading the instrument dictionary
 * from GameDataDic.json if GameController has none. In the same call it activates Computer_Panel
 * under Canvas, before the load coroutine has finished.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenComputer : Instrument
{
    public override void ITouchClick()
    {
        GameController._init.ToOpenAD();

        ToOpenComputer();
    }

    public override void ITouchStay()
    {
        base.ITouchStay();
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(2))
        {
            ToOpenComputer();
        }
    }

    public void ToOpenComputer()
    {
        BackGround._init.ToOpenComputerLight(true);

        if (GameController._init._dic == null || GameController._init._dic.Count < 1)
        {
            ToStartReadDic();
        }

        GameObject.Find("Canvas").transform.Find("Computer_Panel").gameObject.SetActive(true);
    }

    private void ToStartReadDic()
    {
        // Only a null dictionary starts a load. The empty dictionary assigned here makes later
        // calls skip loading while the first load is still running.
        if (GameController._init._dic == null)
        {
            Debug.Log("新建");
            GameController._init._dic = new Dictionary<int, InstrumentDic>();
            StartCoroutine(LoadInstrument());
        }
    }

    IEnumerator LoadInstrument()
    {
        string _st = null;
        // Android reads from the package and the Windows editor from its StreamingAssets folder;
        // any other platform from its own streaming assets path.
        if (Application.platform == RuntimePlatform.Android)
        {
            _st = "jar:file://" + Application.dataPath + "!/assets/GameDataDic.json";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            _st = "file://" + Application.dataPath + "/StreamingAssets/GameDataDic.json";
        }
        else
        {
            _st = "file://" + Application.streamingAssetsPath + "/GameDataDic.json";
        }

        WWW www = new WWW(_st);
        yield return www;
        Deserialize(www.text);
    }

    private void Deserialize(string pString)
    {
        // The parsed dictionary replaces the empty one once the file has been read.
        GameController._init._dic = JsonConvert.DeserializeObject<Dictionary<int, InstrumentDic>>(pString);
    }
}
