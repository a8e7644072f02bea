/*
 * Runs the new-player tutorial as a chain of panels, 1 to 7, under NewPlayerPanel. Each button
 * handler hides the current panel and shows the next. Panel 2 records a job choice in work. Moving
 * on from it saves that job, grants starting gold and shows a message. Panels 4 to 6 turn the
 * computer light on and later schedule it off through BackGround. The last step destroys the whole
 * tutorial object.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewPlayerController : MonoBehaviour {
    public static NewPlayerController _init;
    private void Awake()
    {
        // Overwritten on every Awake with no check, unlike the singletons elsewhere.
        _init = this;
    }
    private void Start()
    {
        transform.Find("NewPlayerPanel/1").gameObject.SetActive(true);
    }
    public void ToClick1Next2()
    {
        transform.Find("NewPlayerPanel/1").gameObject.SetActive(false);
        transform.Find("NewPlayerPanel/2").gameObject.SetActive(true);
    }
    /// <summary>
    /// Stays 0 until a job button is clicked: 1 after honglingjin, 2 after lingdai. Clicking again
    /// just overwrites it.
    /// </summary>
    int work;
    public void ToClick2Honglingjin()
    {
        // The selected button gets the pinkish tint and the other the blue one, both at half
        // alpha, so only the latest choice looks highlighted.
        transform.Find("NewPlayerPanel/2/honglingjin").GetComponent<Image>().color=new Color(1,0.4f,0.6f,0.5f);
        transform.Find("NewPlayerPanel/2/lingdai").GetComponent<Image>().color = new Color(0.4f, 0.75f, 1, 0.5f);
        work = 1;
    }
    public void ToClick2Lingdai()
    {
        transform.Find("NewPlayerPanel/2/lingdai").GetComponent<Image>().color = new Color(1, 0.4f, 0.6f, 0.5f);
        transform.Find("NewPlayerPanel/2/honglingjin").GetComponent<Image>().color = new Color(0.4f, 0.75f, 1, 0.5f);
        work = 2;
    }
    public void ToClick2Next3()
    {
        // Example: work 1 saves Student and adds 800 gold, while work 2 saves Office and adds
        // 1000; both then move to panel 3.
        if (work == 1)
        {

            GameController._init._save._work = AllEnum.EWork.Student;
            Gold._init.ToAddGold(800,true);
            OpenEvent._init.ToOpenInformation("获得初始资金：800");
            transform.Find("NewPlayerPanel/2").gameObject.SetActive(false);
            transform.Find("NewPlayerPanel/3").gameObject.SetActive(true);
        }
        else if (work == 2)
        {
            GameController._init._save._work = AllEnum.EWork.Office;
            Gold._init.ToAddGold(1000,true);
            OpenEvent._init.ToOpenInformation("获得初始资金：1000");
            transform.Find("NewPlayerPanel/2").gameObject.SetActive(false);
            transform.Find("NewPlayerPanel/3").gameObject.SetActive(true);
        }
        else
        {
            // With no choice made, work is 0, only a hint appears and panel 2 stays open.
            OpenEvent._init.ToOpenHint("先选择职业吧");
        }
    }
    public void ToClick3Next4()
    {
        transform.Find("NewPlayerPanel/3").gameObject.SetActive(false);
        transform.Find("NewPlayerPanel/4").gameObject.SetActive(true);
    }
    public void ToClick4Next5()
    {
        // The light goes on here, and it stays on until ToClick6NextOver schedules its
        // three-second close.
        BackGround._init.ToOpenComputerLight(true);
        transform.Find("NewPlayerPanel/4").gameObject.SetActive(false);
        transform.Find("NewPlayerPanel/5").gameObject.SetActive(true);
    }
    public void ToClickPetNextBuyPet()
    {
        // Two images under Computer_Bottom are hidden first, then ToOpenPet runs on the
        // ComputerDesktop found below panel 5, which is active since ToClick4Next5.
        transform.Find("NewPlayerPanel/5/Computer_Panel/Computer_Desktop/Computer_Bottom/Image/Image").gameObject.SetActive(false);
        transform.Find("NewPlayerPanel/5/Computer_Panel/Computer_Desktop/Computer_Bottom/Image/Image1").gameObject.SetActive(false);
        transform.Find("NewPlayerPanel/5").GetComponentInChildren<ComputerDesktop>().ToOpenPet();
    }
    public void ToClick5Yes()
    {
        transform.Find("NewPlayerPanel/6").gameObject.SetActive(true);
        transform.Find("NewPlayerPanel/5").gameObject.SetActive(false);
    }
    public void ToClick6NextOver()
    {
        transform.Find("NewPlayerPanel/6").gameObject.SetActive(false);
        BackGround._init.ToCloseComputerLight();
        transform.Find("NewPlayerPanel/7").gameObject.SetActive(true);
    }
    public void ToClick7NextOver()
    {
        transform.Find("NewPlayerPanel/7").gameObject.SetActive(false);
        // Removes the whole tutorial canvas once the last panel closes.
        Destroy(this.gameObject);
    }
}
