using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class leagueProgressBarScript : MonoBehaviour {
	
	private UISlider	progressBar;					// 프로그레스바
	private float	currentSecond;						// 현재 초
	private int	tempSecond=0;							// 이전 초
	
	/// <summary>
	/// Not read or written in the shown code.
	/// </summary>
	private int	duringMatch;							// 대전 중 여부. 동기화를 위해 필요
	
	private leagueControlScript	leagueControl;			// 리그  스크립트
	private gameControlScript		gameControl;			// 게임  스크립트
	
	private int		currentCheckTime1;					// 현재 체크 시간(현재>이전 초)
	private int		currentCheckTime2;					// 현재 체크 시간(이전 초>체크타임)
	private int		currentCheckTime3;					// 현재 체크 시간(현재초>랭킹 갱신 시간)
	
	private int		scheduleTime;						// 결과를 받아 온 시간
	
	private bool		rankingCheckFlag=false;				// 수치 갱신이 끝났나 체크용
	
	private int		timeIndexCache=-1;					// 동일 타임인지 체크하기 위한 캐쉬
	private bool		isStart=false;						// 한 번이라도 Start() 했는지 확인하여 호출
	
	void Awake() {
		progressBar = (UISlider)gameObject.GetComponent(typeof(UISlider));
		leagueControl = (leagueControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(leagueControlScript));
		gameControl = (gameControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(gameControlScript));
		// Starting scheduleTime at the current second means check times already passed when the
		// screen loads are not reloaded again.
		scheduleTime = gameControl.getCurrentSecond();
	}
	
	void OnEnable() {
		// The coroutine dies when the object is disabled, so it is restarted on re-enable, but
		// only after startProgressBarLoop has been called once.
		if (isStart) StartCoroutine(progressBarLoop());
	}
	
	/* 루프 시작 (외부호출) */
	public void startProgressBarLoop () {
		isStart = true;
		StartCoroutine(progressBarLoop());
	}
	
	
	/* 프로그레스바 루프 */
	public IEnumerator progressBarLoop () {
		
		// 일요일은 리그 리셋 되어 있음
		if (leagueControlScript.dayOfWeek.ToString()!="Sunday") {
			while (true) {
				currentSecond = gameControl.getCurrentSecond();
				
				// tempSecond is set one second ahead, so the label and bar update at most once per
				// second even though the loop runs every frame.
				if (currentSecond>=tempSecond) {											// 이전 초 보다 크면
					
					// 1초마다
					leagueControl.leagueInfoLabelReplace();

					// 현제 초 불러오기
					tempSecond = (int)(currentSecond+1) % 86400;
					
					
					// 12:00 ~ 19:00 (구간1)
					if (currentSecond<leagueControl.checkTime[0]) {
						// Before the first check time the bar fills linearly from 0 to 0.14; each
						// later band starts where the previous one ends (0.14, 0.368, 0.642,
						// 0.868) so the bar never jumps back.
						currentSecond = currentSecond / (leagueControl.checkTime[0] / 0.14f);
					}
					// 19:00 ~ 19:00(13%) ~ 19:57 (구간2)
					else if (currentSecond>=leagueControl.checkTime[0] && currentSecond<leagueControl.checkTime[1]) {
						// The bar value is computed only after the reload coroutine returns, so a
						// slow request delays the update rather than overlapping it.
						yield return StartCoroutine(progressTimecheck(0));
						// Band 2 adds 0.228 over checkTime[0]..checkTime[1]; halfway through it
						// shows 0.14 + 0.114 = 0.254.
						currentSecond = (currentSecond - leagueControl.checkTime[0]) / ((leagueControl.checkTime[1]-leagueControl.checkTime[0]) / 0.228f) + 0.14f;
					}
					// 19:57 ~ 19:57(37%) ~ 20:58 (구간3/일요일제외)
					else if (currentSecond>=leagueControl.checkTime[1] && currentSecond<leagueControl.checkTime[2]) {
						yield return StartCoroutine(progressTimecheck(1));
						currentSecond = (currentSecond - leagueControl.checkTime[1]) / ((leagueControl.checkTime[2]-leagueControl.checkTime[1]) / 0.274f) + 0.368f;
					}
					// 20:58 ~ 20:58(64%) ~ 21:55 (구간4/토요일제외)
					else if (currentSecond>=leagueControl.checkTime[2] && currentSecond<leagueControl.checkTime[3]) {
						// On Saturday the third check time triggers no reload; the bar still
						// advances.
						if (leagueControlScript.dayOfWeek.ToString()!="Saturday") {
							yield return StartCoroutine(progressTimecheck(2));
						}
						currentSecond = (currentSecond - leagueControl.checkTime[2]) / ((leagueControl.checkTime[3]-leagueControl.checkTime[2]) / 0.226f) + 0.642f;
					}
					// 21:55 ~ 21:55(87%) ~ 24:00(100%) (구간5/토.일요일제외)
					else {
						if (leagueControlScript.dayOfWeek.ToString()!="Saturday") yield return StartCoroutine(progressTimecheck(3));
						// The last band runs to 86400, the end of the day, so at midnight the bar
						// reaches 0.868 + 0.132 = 1.0.
						currentSecond = (currentSecond - leagueControl.checkTime[3]) / ((86400-leagueControl.checkTime[3]) / 0.132f) + 0.868f;
					}
					
					// 프로그레스바 표시
					progressBar.sliderValue = currentSecond;
				}
				yield return null;
			}
		}
		// 일요일은 0
		else {
			progressBar.sliderValue = 0;
		}
	}
	
	
	/* 타이머 자동 체크 루프 */
	public IEnumerator progressTimecheck (int timeIndex) {
		
		// 다음 타임으로 이동하면
		if (timeIndex!=timeIndexCache) {
			// Three thresholds per check time: match result, history reload, then ranking reload,
			// each offset by the configured delays.
			currentCheckTime1 = leagueControl.checkTime[timeIndex];
			currentCheckTime2 = leagueControl.checkTime[timeIndex] + leagueControl.matchResultTime;
			currentCheckTime3 = leagueControl.checkTime[timeIndex] + leagueControl.matchResultTime + leagueControl.rankingReloadTime;
			timeIndexCache = timeIndex;
			// A new check time means the ranking must be reloaded again.
			rankingCheckFlag = false;
		}
		
		// 현제시간이 체크 시간 보다 크거나 같고 다음 체크 타임 보다 작으면
		if (scheduleTime<leagueControl.checkTime[timeIndex] && currentSecond>=currentCheckTime1 && currentSecond<currentCheckTime2) {
			
			// 레벨 체크
			int currentRank;
			if (dataControlScript.m_league.ContainsKey(DataControlBase.user["league_id"].ToString())) {
				Dictionary<string, object> leagueObj = dataControlScript.m_league[DataControlBase.user["league_id"].ToString()] as Dictionary<string, object>;
				Dictionary<string, object> fightResult = leagueObj["fight_result"] as Dictionary<string, object>;
				currentRank =int.Parse(fightResult["league_rank"].ToString());
			}
			else {
				// Without league data for the user the top-tier path is taken.
				currentRank = 1;
			}

			// 1단계이면 공격 결과 체크
			if (currentRank ==1) {
				yield return StartCoroutine(leagueControl.scheduleDataReload(false, timeIndex));
				
				// 데이터 갱신
				if (dataControlScript.result == 1) {
					scheduleTime = (int)currentSecond;
				}
				// 다시 측정
				else {
					// On a failed request the window start is pushed back by reCheckTime so the
					// next attempt waits instead of retrying every frame.
					currentCheckTime1 = (int)(currentSecond + leagueControl.reCheckTime);
				}
			}
			// 그 외에는 히스토리 체크
			else {
				// 카드 리플레이스
				leagueControl.scheduleCardReload();
				
				scheduleTime = (int)currentSecond;

			}
		}
		// 예약 시간이 있고 다음 체크 시간 보다 크거나 같으면
		else if (scheduleTime<currentCheckTime2 && currentSecond>=currentCheckTime2) {
			yield return StartCoroutine(leagueControl.scheduleDataReload(true, timeIndex));
							
			// 데이터 갱신
			if (dataControlScript.result == 1) {
				// 상태 윈도우 갱신
				((widgetControlScript)leagueControl.gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();

				// Index is one past the check time whose results were just loaded.
				leagueControl.openHighlightIndex = timeIndex + 1;
				scheduleTime = (int)currentSecond;
			}
			// 다시 측정
			else {
				currentCheckTime2 = (int)(currentSecond + leagueControl.reCheckTime);
			}
			
		}
		
		
		// 랭킹 갱신 검사
		if (!rankingCheckFlag && currentSecond>=currentCheckTime3) {
			// 유저 정보 갱신
			yield return StartCoroutine(((dataControlScript)leagueControl.gameObject.GetComponent(typeof(dataControlScript))).sendGetMyUserinfo());
			
			// 데이터 갱신
			if (dataControlScript.result == 1) {
				
				// 랭킹 체크 완료
				rankingCheckFlag = true;
				// Clears the shared static flag once this instance has refreshed the ranking.
				leagueControlScript.rankingCheckFlag = false;
				
				// 갱신 완료시간 저장
				leagueControl.reloadedRankingIndex = timeIndex + 1;
				
				// 상태 윈도우 갱신
				((widgetControlScript)leagueControl.gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();
				
				// 랭킹버튼에 눈금 교체
				leagueControl.leagueRankingButtonReplace();
			}
			// 다시 측정
			else {
				currentCheckTime3 = (int)(currentSecond + leagueControl.reCheckTime);
			}
		}
		
		yield return null;
	}
}
