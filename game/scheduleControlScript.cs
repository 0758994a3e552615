/*
 * A Unity component that answers timing questions about two match schedules, the CP and CT lists
 * held statically on dataControlScript, each entry a dictionary whose "execution_date" string
 * marks when a match starts. Each schedule query first takes the current time, either from the
 * debug fields below or from DateTime.Now shifted by the static gameControlScript.timeShift, which
 * Update keeps in step with sec. It then parses entry dates with strToDate and measures them
 * against play and ranking durations, in seconds, read from dataControlScript.admin. Answers come
 * back as list indices, small status codes, booleans, or seconds left within the day, with -1 or
 * -2 when nothing applies. The index-style answers assume each list is in start-time order, and
 * several methods read fixed positions, so the lists must be long enough for them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
[System.Serializable]
public class scheduleControlScript : MonoBehaviour {

	/// <summary>
	/// Debug clock: when dataControlScript.debugMode is on and year is non-zero, these six fields
	/// replace the real time in every query. With year set, month and day must also be valid, or
	/// the DateTime constructor throws.
	/// </summary>
	public  int year = 0;
	public  int month = 0;
	public  int day = 0;
	public  int hour = 0;
	public  int minute = 0;
	public  int second = 0;

    /// <summary>
    /// Seconds to shift the real clock by; Update copies it into the static
    /// gameControlScript.timeShift, so every instance and caller reading that shift sees the same
    /// offset.
    /// </summary>
    public int sec = 0;

	/// <summary>
	/// Both are looked up on this same GameObject in Awake; the queries below reach the static
	/// members of these types through the type names instead.
	/// </summary>
	dataControlScript dataControl;
	gameControlScript gameControl;

	public virtual void  Awake (){
		dataControl = (dataControlScript) gameObject.GetComponent (typeof(dataControlScript));
		gameControl = (gameControlScript) gameObject.GetComponent (typeof(gameControlScript));
	}
	/// <summary>
	/// Builds two spans from fixed times and keeps neither, so Start changes no state.
	/// </summary>
	public virtual void  Start (){
		DateTime day1 = new DateTime (2014, 5, 11, 19, 0, 0);
		DateTime day2 = new DateTime (2014, 5, 11, 23, 59, 59);
		DateTime day3 = new DateTime (2014, 5, 11, 22, 50, 0);
		TimeSpan t1 = day2.Subtract (day1);

		TimeSpan t2 = day3.Subtract (day1);

	}

    public virtual void  Update() {
        // Only a non-zero value is copied each frame, so setting sec back to 0 leaves the last
        // shift in place rather than clearing it.
        if (sec != 0) { gameControlScript.timeShift = sec; }
    }

	/// <summary>
	/// Returns the same "now" that every query below computes inline: the debug fields when
	/// debugMode is on and year is non-zero, else local time plus timeShift seconds.
	/// </summary>
	public virtual DateTime getDateNow(){
        if (dataControlScript.debugMode && this.year != 0)
        {
            return new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            return DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
	}

	/// <summary>
	/// Expects "year-month-day hour:minute:second", split on a single space, then on dashes and
	/// colons. Input without a space throws IndexOutOfRangeException, non-numeric parts throw
	/// FormatException, and out-of-range parts throw from the DateTime constructor.
	/// </summary>
	public virtual DateTime strToDate(string dateStr){
		string[] dateArray = dateStr.Split(char.Parse(" "));
		string[] firstDateArray = dateArray[0].Split(char.Parse("-"));
		string[] twoDateArray = dateArray[1].Split(char.Parse(":"));
		
		return new DateTime(int.Parse(firstDateArray[0]),int.Parse(firstDateArray[1]),int.Parse(firstDateArray[2]),int.Parse(twoDateArray[0]),int.Parse(twoDateArray[1]),int.Parse(twoDateArray[2]));
	}
	
    //dateToSecond
    public virtual int dateToSecond(DateTime date)
    {
        // Seconds since midnight, built as (hour*60+minute)*60+second; for 01:02:03 that is
        // (60+2)*60+3 = 3723. The date part is ignored, and the ToString/Parse round trip returns
        // the same integers.
        string strHour = date.Hour.ToString();
        int second = int.Parse(strHour) * 60;

        strHour = date.Minute.ToString();
        second = second + int.Parse(strHour);

        second = second * 60;

        strHour = date.Second.ToString();
        second = second + int.Parse(strHour);

        return second;
    }

	/// <summary>
	/// Returns 0 before the first start, 1 after it, 2 after the first end, 3 after the second
	/// start and 4 after the second end. All four keys must be present and hold strings, or the
	/// casts throw.
	/// </summary>
	public virtual int duringCupMatchCheck(Dictionary<string, object> cupObj){
		int status = 0;

        DateTime date;
        if (dataControlScript.debugMode && this.year != 0)
        {
            date = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            date = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

		string str = (string) cupObj["first_start_date"];
		DateTime firstStartDate = this.strToDate(str);
		
		str = (string) cupObj["first_end_date"];
		DateTime firstEndDate = this.strToDate(str);

		str = (string) cupObj["second_start_date"];
		DateTime secondStartDate = this.strToDate(str);
		
		str = (string) cupObj["second_end_date"];
		DateTime secondEndDate = this.strToDate(str);

		// The checks are not exclusive: each later comparison overwrites the earlier result. So a
		// time after the second start but before the second end gives 3, provided the four dates
		// are in ascending order. Equality with a boundary counts as not yet past it.
		if (date > firstStartDate) status = 1;
		if (date > firstEndDate) status = 2;
		if (date > secondStartDate) status = 3;
		if (date > secondEndDate) status = 4;

		return status;
	}

	/// <summary>
	/// id is 1-based here, since entry id-1 is read; duringTime is the play length in seconds
	/// supplied by the caller.
	/// </summary>
	public virtual int duringCPMatchCheck(int id , int duringTime){
        DateTime date;
        if (dataControlScript.debugMode && this.year != 0)
        {
            date = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            date = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        Dictionary<string, object> cupObj = (Dictionary<string, object>)dataControlScript.CPScheduleTime[id - 1];
        DateTime firstStartDate = this.strToDate(cupObj["execution_date"].ToString());
        DateTime firstEndDate = firstStartDate.AddSeconds(duringTime);

        int status = 0;
        // Counts the boundaries already passed: 0 before the start, 1 while playing, 2 after start
        // plus duringTime. Being exactly on a boundary does not count as passing it.
        if (date > firstStartDate) status++;
        if (date > firstEndDate) status++;

        return status;
	}

    /// <summary>
    /// Picks the entry that now belongs to and halves that index. An upcoming entry is chosen early
    /// once three quarters of the gap since the previous entry has elapsed. Throws on an empty
    /// list, because entry 0 seeds the previous-time marker.
    /// </summary>
    public virtual int getCPCurrentListIndex()
    {
        int count = 0;
        int index = 0;

        Dictionary<string, object> obj = (Dictionary<string, object>) dataControlScript.CPScheduleTime[0];
        DateTime befor = this.strToDate(obj["execution_date"].ToString());
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }




        foreach (Dictionary<string, object> obj1 in dataControlScript.CPScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime = this.strToDate(str);
            
           
            // An entry already started always becomes the candidate; with ordered entries this
            // leaves the index on the latest started one.
            if (currentTime > actionTime)
            {
                
                index = count;
            }
            else if (currentTime > befor) {
                TimeSpan t1 = actionTime.Subtract(befor);
                TimeSpan t2 = currentTime.Subtract(befor);
                float t1f = float.Parse(t1.TotalSeconds.ToString());
                float t2f = float.Parse(t2.TotalSeconds.ToString());
                if ((t1f/4*3) < t2f)
                {
                    index = count;
                }

            }

            count++;

            // The marker must move on after the tests so that the next entry measures its gap from
            // this one.
            befor = actionTime;
        }
        Debug.Log("ListIndex:::::::::::::" + index);
        // Integer halving maps pairs of schedule entries to one list slot, e.g. 3 → 1 and 4 → 2;
        // the value before halving is logged above.
        index = index / 2;
        return index;
    }

    /// <summary>
    /// Index of the last entry whose start has passed, in list order. It returns 0 both when
    /// nothing has started and when the list is empty, so 0 alone does not mean entry 0 has begun.
    /// </summary>
    public virtual int getCPSCheduleCurrentIndex()
    {
        int count = 0;
        int index = 0;

        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        foreach (Dictionary<string, object> obj in dataControlScript.CPScheduleTime)
        {
            string str = obj["execution_date"].ToString();
            DateTime actionTime = this.strToDate(str);

            if (currentTime > actionTime)
            {
                index = count;
            }
            count++;
        }
        return index;
    }

    /// <summary>
    /// Seconds from now until the first CP entry, in list order, that is still ahead and falls on
    /// the same day-of-month as now. If none qualifies it returns a negative code instead.
    /// </summary>
    public virtual int getCPNextMatchTime()
    {

        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        DateTime actionTime = new DateTime();
        bool haveAction = false;


        foreach (Dictionary<string, object> obj1 in dataControlScript.CPScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);

            // Dates are matched by day-of-month number only, so month and year are not compared;
            // break keeps the first match in list order rather than the nearest.
            if (  currentTime.Day.ToString() == actionTime1.Day.ToString() && actionTime1 > currentTime)
            {
                actionTime = actionTime1;
                haveAction = true;
                break;
            }
            
        }

        int result;

        if (haveAction == true)
        {
            // Same seconds-since-midnight arithmetic as dateToSecond, done once for the target and
            // once for now; the difference is the wait in seconds.
            string strHour = actionTime.Hour.ToString();
            int ss = int.Parse(strHour) * 60;

            strHour = actionTime.Minute.ToString();
            ss = ss + int.Parse(strHour);

            ss = ss * 60;

            strHour = actionTime.Second.ToString();
            ss = ss + int.Parse(strHour);

            strHour = currentTime.Hour.ToString();
            int ss1 = int.Parse(strHour) * 60;

            strHour = currentTime.Minute.ToString();
            ss1 = ss1 + int.Parse(strHour);

            ss1 = ss1 * 60;

            strHour = currentTime.Second.ToString();
            ss1 = ss1 + int.Parse(strHour);

            int resultss = ss - ss1;

            result = resultss;
        }
        else {
            //获取当前最后的方法
            int currentIndex = this.getCPSCheduleCurrentIndex();
            int lastIndex = dataControlScript.CPScheduleTime.Count - 1;
            // No match today: -1 when later entries remain after the last started one, -2 when the
            // last entry has started. 0 happens only when the list is empty, where lastIndex is -1
            // and currentIndex is 0.
            result = (lastIndex > currentIndex) ? -1 : (lastIndex == currentIndex) ? -2 : 0;
        }

        return result;
    }

    /// <summary>
    /// Seconds left in the play period of a CP entry running now, or -1 when no entry from today's
    /// day-of-month is being played.
    /// </summary>
    public virtual int checkDuringCP() {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        List<DateTime> dayList = new List<DateTime>();

        bool haveAction = false;

        foreach (Dictionary<string, object> obj1 in dataControlScript.CPScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);

            if (currentTime.Day.ToString() == actionTime1.Day.ToString())
            {
                dayList.Add(actionTime1);
            }
        }

        // Play length in seconds from admin; ToString then int.Parse accepts either a number or a
        // numeric string there, and throws if the key is missing.
        int duringTime = int.Parse(dataControlScript.admin["cup_primary_game_time"].ToString());

        int result = 0;
        bool haveNormal = false;
        foreach (DateTime day in dayList){
            // Rebuilding the DateTime from its parts drops sub-second ticks before adding the play
            // length; the result is the play end time despite its name.
            DateTime startDate = new DateTime(day.Year, day.Month, day.Day, day.Hour, day.Minute, day.Second).AddSeconds(duringTime);
            // Both ends are inclusive, so the exact start second counts and the exact end second
            // returns 0. The first entry in list order whose window holds now wins.
            if (currentTime >= day && startDate >= currentTime) {
                string str = startDate.Hour.ToString();
                int ss = int.Parse(str) * 60;
                
                str = startDate.Minute.ToString();
                ss = ss + int.Parse(str);
                
                ss = ss * 60;
                
                str = startDate.Second.ToString();
                ss = ss + int.Parse(str);
                
                

                str = currentTime.Hour.ToString();
                int ss1 = int.Parse(str) * 60;
                
                str = currentTime.Minute.ToString();
                ss1 = ss1 + int.Parse(str);
                
                ss1 = ss1 * 60;
                
                str = currentTime.Second.ToString();
                ss1 = ss1 + int.Parse(str);

                // Remaining seconds are end minus now as seconds since midnight. For example, an
                // end of 20:10:00 and now 20:04:30 give 72600 - 72270 = 330.
                result = ss - ss1;

                haveNormal = true;
                break;
            }
            
        }

        // -1 marks that no play period holds now, which keeps it apart from the 0 returned on the
        // final second.
        if (!haveNormal) {
            result = -1;
        }
        
        return result;
    }

    /// <summary>
    /// True while CP entry index (0-based) is being played. Both ends are strict, so the exact
    /// start second and the exact end second return false.
    /// </summary>
    public virtual bool checkDuringCPIndex(int index)
    {

        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        

        Dictionary<string, object> dayDict = (Dictionary<string, object>)dataControlScript.CPScheduleTime[index];
        string str = dayDict["execution_date"].ToString();
        DateTime dayTime = this.strToDate(str);
        int duringTime = int.Parse(dataControlScript.admin["cup_primary_game_time"].ToString());
        DateTime startDate = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, dayTime.Hour, dayTime.Minute, dayTime.Second).AddSeconds(duringTime);

        Debug.Log("aaaaaaaaaaaaaa" + startDate);

        return (currentTime > dayTime && startDate > currentTime) ? true : false;
        
    }

    /// <summary>
    /// Seconds left in the ranking period that follows a CP entry's play period, or -1 when none of
    /// today's entries is in ranking. Example: an entry at 20:00 with play 600 and rank 300 ranks
    /// from 20:10 to 20:15, so at 20:12 the result is 180.
    /// </summary>
    public virtual int checkCPRankingReplaceTime(){

        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        List<DateTime> dayList = new List<DateTime>();

        bool haveAction = false;
        
        foreach (Dictionary<string, object> obj1 in dataControlScript.CPScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);
            
            if (currentTime.Day.ToString() == actionTime1.Day.ToString())
            {
                dayList.Add(actionTime1);
            }
        }
        
        int duringTime = int.Parse(dataControlScript.admin["cup_primary_game_time"].ToString());
        int totalRankTime = int.Parse(dataControlScript.admin["cup_primary_rank_time"].ToString());
        
        int result = 0;
        bool haveNormal = false;
        foreach (DateTime day in dayList){
            DateTime startDate = new DateTime(day.Year, day.Month, day.Day, day.Hour, day.Minute, day.Second).AddSeconds(duringTime);
            
            // The ranking period starts where play ends and lasts cup_primary_rank_time seconds;
            // this variable holds its end.
            DateTime realStartDate = startDate.AddSeconds(totalRankTime);

            // Inclusive at both ends, so at the exact play end this method reports ranking while
            // checkDuringCP still reports play.
            if (currentTime >= startDate && realStartDate >= currentTime) {
                string str = realStartDate.Hour.ToString();
                int ss = int.Parse(str) * 60;
                
                str = realStartDate.Minute.ToString();
                ss = ss + int.Parse(str);
                
                ss = ss * 60;
                
                str = realStartDate.Second.ToString();
                ss = ss + int.Parse(str);
                
                
                
                str = currentTime.Hour.ToString();
                int ss1 = int.Parse(str) * 60;
                
                str = currentTime.Minute.ToString();
                ss1 = ss1 + int.Parse(str);
                
                ss1 = ss1 * 60;
                
                str = currentTime.Second.ToString();
                ss1 = ss1 + int.Parse(str);
                
                result = ss - ss1;
                                
                haveNormal = true;
                break;
            }
            
        }
        
        if (!haveNormal) {
            result = -1;
        }
        
        return result;

    }

    /// <summary>
    /// Status of CP entry index: 0 not running, 1 playing, 2 ranking; it throws if index is outside
    /// the list.
    /// </summary>
    public virtual int getCPCurrentStatus(int index) {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        int status = 0;//0:不是進行中 1:進行中 2:排名修改中

        int duringTime = int.Parse(dataControlScript.admin["cup_primary_game_time"].ToString());
        int totalRankTime = int.Parse(dataControlScript.admin["cup_primary_rank_time"].ToString());

        Dictionary<string, object> cupObj = (Dictionary<string, object>)dataControlScript.CPScheduleTime[index];
        string str = cupObj["execution_date"].ToString();

        DateTime startDate = this.strToDate(str);
        DateTime endDate = startDate.AddSeconds(duringTime);
        DateTime realStartDate = endDate.AddSeconds(totalRankTime);

        // When now equals the start exactly, neither branch runs and 0 is returned, matching the
        // strict comparison in checkDuringCPIndex.
        if (startDate > currentTime)//开始前的判断
        {
            status = 0;
        }
        else if (currentTime > startDate)
        {
            // Play runs up to the end instant exclusive; from it until the ranking end it is 2,
            // after that it returns to 0.
            if (endDate > currentTime)//进行中的判断
            {
                status = 1;
            }
            else if (realStartDate > currentTime)
            {
                status = 2;
            }
            else
            {
                status = 0;
            }
        }

        return status;
    }


    /// <summary>
    /// The CT counterpart of getCPCurrentListIndex without the three-quarters lead: the last
    /// started entry's index, halved. For example, if entries up to index 5 have started, this
    /// gives 2. Nothing started and an empty list both give 0.
    /// </summary>
    public virtual int getCTCurrentTournamentIndex()
    {
        
        int count = 0;
        int index = 0;
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        foreach (Dictionary<string, object> obj in dataControlScript.CTScheduleTime)
        {
            string str = obj["execution_date"].ToString();
            DateTime actionTime = this.strToDate(str);
            
            if (currentTime > actionTime)
            {
                index = count;
            }
            count++;
        }
        
        index = index / 2;
        
        return index;
        
    }


    /// <summary>
    /// Last started CT entry by list order, 0 if none or if the list is empty; getCTNextMatchTime
    /// uses it for its fallback codes.
    /// </summary>
    public virtual int getCTSCheduleCurrentIndex()
    {
        int count = 0;
        int index = 0;
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        foreach (Dictionary<string, object> obj in dataControlScript.CTScheduleTime)
        {
            string str = obj["execution_date"].ToString();
            DateTime actionTime = this.strToDate(str);
            
            if (currentTime > actionTime)
            {
                index = count;
            }
            count++;
        }
        return index;
    }

    /// <summary>
    /// Index of the last CT entry whose play and ranking periods are both over, using the
    /// tournament durations from admin. As with the other index queries, 0 also covers the case
    /// where none has finished.
    /// </summary>
    public virtual int alreadyCTScheduleIndex()
    {
        int count = 0;
        int index = 0;
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        foreach (Dictionary<string, object> obj in dataControlScript.CTScheduleTime)
        {
            int duringTime = int.Parse(dataControlScript.admin["cup_tornament_game_time"].ToString());
            int totalRankTime = int.Parse(dataControlScript.admin["cup_tornament_rank_time"].ToString());


            string str = obj["execution_date"].ToString();
            DateTime actionTime = this.strToDate(str);
            DateTime endTime = actionTime.AddSeconds(duringTime);
            DateTime rankTime = endTime.AddSeconds(totalRankTime);


            if (currentTime > rankTime)
            {
                index = count;
            }
            count++;
        }
        return index;
    }

    /// <summary>
    /// id is 0-based here, unlike duringCPMatchCheck, which reads entry id-1. It returns the same
    /// 0/1/2 count of passed boundaries.
    /// </summary>
    public virtual int duringCTMatchCheck(int id, int duringTime)
    {
        DateTime date;
        if (dataControlScript.debugMode && this.year != 0)
        {
            date = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            date = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        Dictionary<string, object> cupObj = (Dictionary<string, object>)dataControlScript.CTScheduleTime[id];
        DateTime firstStartDate = this.strToDate(cupObj["execution_date"].ToString());
        DateTime firstEndDate = firstStartDate.AddSeconds(duringTime);

        int status = 0;
        if (date > firstStartDate) status++;
        if (date > firstEndDate) status++;

        return status;
    }

    /// <summary>
    /// Same scan as checkDuringCP over the CT list, using cup_tornament_game_time: seconds left in
    /// the play period running now, or -1.
    /// </summary>
    public virtual int checkDuringCT()
    {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        List<DateTime> dayList = new List<DateTime>();
        
        bool haveAction = false;
        
        foreach (Dictionary<string, object> obj1 in dataControlScript.CTScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);
            
            if (currentTime.Day.ToString() == actionTime1.Day.ToString())
            {
                dayList.Add(actionTime1);
            }
        }
        
        int duringTime = int.Parse(dataControlScript.admin["cup_tornament_game_time"].ToString());
        
        int result = 0;
        bool haveNormal = false;
        foreach (DateTime day in dayList){
            DateTime startDate = new DateTime(day.Year, day.Month, day.Day, day.Hour, day.Minute, day.Second).AddSeconds(duringTime);
            if (currentTime >= day && startDate >= currentTime) {
                string str = startDate.Hour.ToString();
                int ss = int.Parse(str) * 60;
                
                str = startDate.Minute.ToString();
                ss = ss + int.Parse(str);
                
                ss = ss * 60;
                
                str = startDate.Second.ToString();
                ss = ss + int.Parse(str);
                
                
                
                str = currentTime.Hour.ToString();
                int ss1 = int.Parse(str) * 60;
                
                str = currentTime.Minute.ToString();
                ss1 = ss1 + int.Parse(str);
                
                ss1 = ss1 * 60;
                
                str = currentTime.Second.ToString();
                ss1 = ss1 + int.Parse(str);
                
                result = ss - ss1;
                
                haveNormal = true;
                break;
            }
            
        }
        
        if (!haveNormal) {
            result = -1;
        }
        
        return result;
    }

    /// <summary>
    /// True while CT entry index is being played. The start is inclusive and the end exclusive,
    /// whereas checkDuringCPIndex is strict at both ends.
    /// </summary>
    public virtual bool checkDuringCTIndex(int index)
    {
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        
        Dictionary<string, object> dayDict = (Dictionary<string, object>)dataControlScript.CTScheduleTime[index];
        string str = dayDict["execution_date"].ToString();
        DateTime dayTime = this.strToDate(str);
        int duringTime = int.Parse(dataControlScript.admin["cup_tornament_game_time"].ToString());
        DateTime startDate = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, dayTime.Hour, dayTime.Minute, dayTime.Second).AddSeconds(duringTime);
        
        return (currentTime >= dayTime && startDate > currentTime) ? true : false;
        
    }

    /// <summary>
    /// CT counterpart of checkCPRankingReplaceTime, but with strict ends: at the exact play end or
    /// ranking end it returns -1 rather than a count.
    /// </summary>
    public virtual int checkCTRankingReplaceTime()
    {
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        List<DateTime> dayList = new List<DateTime>();
        
        bool haveAction = false;
        
        foreach (Dictionary<string, object> obj1 in dataControlScript.CTScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);
            
            if (currentTime.Day.ToString() == actionTime1.Day.ToString())
            {
                dayList.Add(actionTime1);
            }
        }
        
        int duringTime = int.Parse(dataControlScript.admin["cup_tornament_game_time"].ToString());
        int totalRankTime = int.Parse(dataControlScript.admin["cup_tornament_rank_time"].ToString());
        
        int result = 0;
        bool haveNormal = false;
        foreach (DateTime day in dayList){
            DateTime startDate = new DateTime(day.Year, day.Month, day.Day, day.Hour, day.Minute, day.Second).AddSeconds(duringTime);
            
            DateTime realStartDate = startDate.AddSeconds(totalRankTime);
            
            if (currentTime > startDate && realStartDate > currentTime) {
                string str = realStartDate.Hour.ToString();
                int ss = int.Parse(str) * 60;
                
                str = realStartDate.Minute.ToString();
                ss = ss + int.Parse(str);
                
                ss = ss * 60;
                
                str = realStartDate.Second.ToString();
                ss = ss + int.Parse(str);
                
                
                
                str = currentTime.Hour.ToString();
                int ss1 = int.Parse(str) * 60;
                
                str = currentTime.Minute.ToString();
                ss1 = ss1 + int.Parse(str);
                
                ss1 = ss1 * 60;
                
                str = currentTime.Second.ToString();
                ss1 = ss1 + int.Parse(str);
                
                result = ss - ss1;
                
                haveNormal = true;
                break;
            }
            
        }
        
        if (!haveNormal) {
            result = -1;
        }
        
        return result;
        
    }

    /// <summary>
    /// Same as getCPNextMatchTime on the CT list: seconds until the first same-day-of-month CT
    /// entry still ahead, else -1 if later entries remain, -2 if the last has started, and 0 on an
    /// empty list.
    /// </summary>
    public virtual int getCTNextMatchTime()
    {
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        DateTime actionTime = new DateTime();
        bool haveAction = false;
        
        
        foreach (Dictionary<string, object> obj1 in dataControlScript.CTScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);
            
            if (  currentTime.Day.ToString() == actionTime1.Day.ToString() && actionTime1 > currentTime)
            {
                actionTime = actionTime1;
                haveAction = true;
                break;
            }
            
        }
        
        int result;
        
        if (haveAction == true)
        {
            string strHour = actionTime.Hour.ToString();
            int ss = int.Parse(strHour) * 60;
            
            strHour = actionTime.Minute.ToString();
            ss = ss + int.Parse(strHour);
            
            ss = ss * 60;
            
            strHour = actionTime.Second.ToString();
            ss = ss + int.Parse(strHour);

            strHour = currentTime.Hour.ToString();
            int ss1 = int.Parse(strHour) * 60;
            
            strHour = currentTime.Minute.ToString();
            ss1 = ss1 + int.Parse(strHour);
            
            ss1 = ss1 * 60;
            
            strHour = currentTime.Second.ToString();
            ss1 = ss1 + int.Parse(strHour);
            
            int resultss = ss - ss1;
            
            result = resultss;
        }
        else {
            //获取当前最后的方法
            int currentIndex = this.getCTSCheduleCurrentIndex();
            int lastIndex = dataControlScript.CTScheduleTime.Count - 1;
            result = (lastIndex > currentIndex) ? -1 : (lastIndex == currentIndex) ? -2 : 0;
        }
        return result;
    }

    /// <summary>
    /// Same 0/1/2 status rules as getCPCurrentStatus, but uses the tournament play and ranking
    /// lengths and the CT list.
    /// </summary>
    public virtual int getCTCurrentStatus(int index)
    {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        int status = 0;//0:不是進行中 1:進行中 2:排名修改中
        
        int duringTime = int.Parse(dataControlScript.admin["cup_tornament_game_time"].ToString());
        int totalRankTime = int.Parse(dataControlScript.admin["cup_tornament_rank_time"].ToString());
        
        Dictionary<string, object> cupObj = (Dictionary<string, object>)dataControlScript.CTScheduleTime[index];
        string str = cupObj["execution_date"].ToString();
        
        DateTime startDate = this.strToDate(str);
        DateTime endDate = startDate.AddSeconds(duringTime);
        DateTime realStartDate = endDate.AddSeconds(totalRankTime);
        
        if (startDate > currentTime)//开始前的判断
        {
            status = 0;
        }
        else if (currentTime > startDate)
        {
            if (endDate > currentTime)//进行中的判断
            {
                status = 1;
            }
            else if (realStartDate > currentTime)
            {
                status = 2;
            }
            else
            {
                status = 0;
            }
        }
        
        return status;
    }


    /// <summary>
    /// True when the first CP entry is still ahead and not on today's day-of-month, meaning the
    /// series has not reached its first match day. Throws if the CP list is empty.
    /// </summary>
    public virtual bool beforeCupPrimary()
    {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        List<DateTime> dayList = new List<DateTime>();
        
        bool haveAction = false;
        
        Dictionary<string, object> obj1 = (Dictionary<string, object>)dataControlScript.CPScheduleTime[0];

            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);

        return (actionTime1 >= currentTime && actionTime1.Day.ToString()!=currentTime.Day.ToString()) ? true : false;

        
    }

    /// <summary>
    /// True once the play period of the CP entry at position 5 is over. The list must hold at least
    /// six entries, or the indexer throws.
    /// </summary>
    public virtual bool afterCupPrimary()
    {
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        List<DateTime> dayList = new List<DateTime>();
        
        bool haveAction = false;
        
        Dictionary<string, object> obj1 = (Dictionary<string, object>)dataControlScript.CPScheduleTime[5];
        
        string str = obj1["execution_date"].ToString();
        DateTime actionTime1 = this.strToDate(str);
        DateTime newActionTime = actionTime1.AddSeconds(int.Parse(dataControlScript.admin["cup_primary_game_time"].ToString()));
        
        return (currentTime >= newActionTime) ? true : false;

    }

    /// <summary>
    /// True if any CP entry shares today's day-of-month, whatever its month or time of day; false
    /// on an empty list.
    /// </summary>
    public virtual bool matchingDayToDay()
    {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }

        bool haveAction = false;

        foreach (Dictionary<string, object> obj1 in dataControlScript.CPScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);
            
            if (currentTime.Day.ToString() == actionTime1.Day.ToString())
            {
                haveAction = true;
                break;
            }
        }

        return haveAction;
    }

    /// <summary>
    /// CT counterpart of beforeCupPrimary, reading CT entry 0.
    /// </summary>
    public virtual bool beforeCupTournament()
    {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        List<DateTime> dayList = new List<DateTime>();
        
        bool haveAction = false;
        
        Dictionary<string, object> obj1 = (Dictionary<string, object>)dataControlScript.CTScheduleTime[0];
        
        string str = obj1["execution_date"].ToString();
        DateTime actionTime1 = this.strToDate(str);
        
        return (actionTime1 >= currentTime && actionTime1.Day.ToString()!=currentTime.Day.ToString()) ? true : false;
        
    }

    /// <summary>
    /// True once the play period of the CT entry at position 6 is over, so the CT list must hold at
    /// least seven entries.
    /// </summary>
    public virtual bool afterCupTournament()
    {
        
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        List<DateTime> dayList = new List<DateTime>();
        
        bool haveAction = false;
        
        Dictionary<string, object> obj1 = (Dictionary<string, object>)dataControlScript.CTScheduleTime[6];
        
        string str = obj1["execution_date"].ToString();
        DateTime actionTime1 = this.strToDate(str);
        DateTime newActionTime = actionTime1.AddSeconds(int.Parse(dataControlScript.admin["cup_tornament_game_time"].ToString()));
        
        return (currentTime >= newActionTime) ? true : false;
        
    }

    /// <summary>
    /// True if any CT entry falls on today's day-of-month; the first match stops the scan.
    /// </summary>
    public virtual bool matchingDayToDayCT()
    {
        DateTime currentTime;
        if (dataControlScript.debugMode && this.year != 0)
        {
            currentTime = new DateTime(this.year, this.month, this.day, this.hour, this.minute, this.second);
        }
        else
        {
            currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift);
        }
        
        bool haveAction = false;
        
        foreach (Dictionary<string, object> obj1 in dataControlScript.CTScheduleTime)
        {
            string str = obj1["execution_date"].ToString();
            DateTime actionTime1 = this.strToDate(str);
            
            if (currentTime.Day.ToString() == actionTime1.Day.ToString())
            {
                haveAction = true;
                break;
            }
        }

        return haveAction;
    }

	public virtual void  Main (){
		
	}
}
