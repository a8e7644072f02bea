/*
 * Finds the current date and time and appends it to this object's Text. Start launches a coroutine
 * that requests timeURL; an empty reply, or one SplitTime cannot parse, falls back to the device
 * clock in ToNoNetGetTime. Either path fills the year-to-second fields, sets _isUpdateTime, writes
 * a line naming the source and then derives _todayWeek from those fields.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

public class GetTime : MonoBehaviour
{
    //备用时间URL，可选择
    public string timeURL = "http://cgi.im.qq.com/cgi-bin/cgi_svrtime";
    //设定年月日星期的变量
    public int year = 0;
    public int mouth = 0;
    public int day = 0;
    public int hour = 0;
    public int min = 0;
    public int sec = 0;
    public Text txt;
    public bool _isUpdateTime = false;
    public AllEnum.EWeek _todayWeek;

    void Start()
    {
        txt = GetComponent<Text>();
        StartCoroutine(ToYesNetGetTime());
    }
    void Update()
    {

    }
    /// <summary>
    /// 将获得的时间信息分割拆分，获得年月日
    /// </summary>
    /// <param name="dateTime"></param>
    void SplitTime(string dateTime)
    {
        //捕捉错误
        try
        {
            //定义规则
            dateTime = dateTime.Replace("-", "|");
            // Every separator becomes '|', so a reply of six numbers separated by '-', ' ' or ':'
            // splits into year, month, day, hour, minute and second; fewer parts or a non-number
            // throws and lands in the catch.
            dateTime = dateTime.Replace(" ", "|");
            dateTime = dateTime.Replace(":", "|");
            //进行分割取数据年月日
            string[] split = dateTime.Split(new Char[] { '|' });
            //获得年
            year = int.Parse(split[0]);
            //获得月
            mouth = int.Parse(split[1]);
            day = int.Parse(split[2]);
            hour = int.Parse(split[3]);
            min = int.Parse(split[4]);
            sec = int.Parse(split[5]);
            //显示时间
            _isUpdateTime = true;
            ToSetTime("网络");
            ToGetWeek();
        }
        catch
        {
            // Any parse failure writes an error line and then uses the device clock instead.
            ToText("时间格式出现了错误");
            ToNoNetGetTime();
        }
    }
    /// <summary>
    /// 有网络使用的获得时间方法
    /// </summary>
    /// <returns></returns>
    IEnumerator ToYesNetGetTime()
    {
        WWW response = new WWW(timeURL);

        int outTime = 0;//最大死循环为1
        // Waits at most two one-second steps: outTime goes 0, 1, 2 and the loop stops even if the
        // request is still running.
        while (!response.isDone && outTime <= 1)
        {
            yield return new WaitForSeconds(1f);
            outTime++;
        }

        //没有连接到服务器
        if (response.text == string.Empty)
        {
            // An empty reply is treated as no connection: an error line is written and the device
            // clock is used.
            response.Dispose();//销毁掉失败的response实例，避免内存的泄漏
            ToText("没有连接到网络服务器");

            //启用无网模式
            ToNoNetGetTime();
        }
        else
        {
            SplitTime(response.text);
            response.Dispose();
        }
    }
    void ToNoNetGetTime()
    {
        //如果有网，就停止有网获得，使用无网获得
        StopCoroutine(ToYesNetGetTime());

        //获得年
        year = System.DateTime.Now.Year;
        //获得月
        mouth = System.DateTime.Now.Month;
        //获得日
        day = System.DateTime.Now.Day;
        //获得时
        hour = System.DateTime.Now.Hour;
        //获得分
        min = System.DateTime.Now.Minute;
        //获得秒
        sec = System.DateTime.Now.Second;

        _isUpdateTime = true;

        //显示时间
        ToSetTime("系统");
        ToGetWeek();
    }
    /// <summary>
    /// 显示文本
    /// </summary>
    /// <param name="a"></param>
    void ToSetTime(string a)
    {
        ToText(a + "时间：" + year + "年" + mouth + "月" + day + "日 " + hour + ":" + min + ":" + sec);
    }
    /// <summary>
    /// 添加文本
    /// </summary>
    /// <param name="a"></param>
    void ToText(string a)
    {
        // Appends rather than replaces, so each message adds a line under the earlier ones.
        txt.text = txt.text + "\n" + a;

    }
    /// <summary>
    /// 获得星期
    /// </summary>
    void ToGetWeek()
    {
        int century;
        int specialNum;

        int thisday;//日
        int outNum;
        bool isLeapYear = false;
        // Gregorian rule: divisible by 4 but not by 100, or divisible by 400; 2000 is leap, 2100
        // is not.
        if (year % 4 == 0 && year % 100 != 0)
        {
            isLeapYear = true;
        }
        else if (year % 400 == 0)
        {

            isLeapYear = true;
        }
        else
        {
            isLeapYear = false;
        }
        thisday = day;
        if (isLeapYear == true)
        {
            specialNum = AllStatic.SLeapYearCode[mouth];
        }
        else
        {
            specialNum = AllStatic.SNoLeapYearCode[mouth];
        }
        int removeYear = year - 2000;

        // Year term counted from 2000: for 2024, removeYear 24 gives (6 + 24) % 7 = 2.
        century = ((removeYear / 4 + removeYear) % 7);

        outNum = century + specialNum + thisday;
        int want = outNum % 7;
        // The sum of year term, month code and day, taken mod 7, is cast straight to EWeek, so the
        // enum's order must match the values 0 to 6.
        _todayWeek = (AllEnum.EWeek)want;
    }

	/// <summary>
	/// 判断今天是否需要放假
	/// </summary>
	/// <param name="mounth">今天的月份</param>
	/// <param name="day">今天是几号</param>
	public void ToGetShouldRecess(int mounth,int day){

		// Looks up the month in the holiday table and only logs when the day is listed; nothing is
		// returned or stored.
		if (AllStatic.SStatutoryHoliday.ContainsKey (mounth)) {
			List<int>days = new List<int> (AllStatic.SStatutoryHoliday [mounth]);

			for (int i = 0; i < days.Count; i++) {
				if (day == days [i]) {
					Debug.Log ("今天是法定节假日，应该放假休息");
					break;
				}
			}
		}
	}
}
