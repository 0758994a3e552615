/*
 * Holds a leaguer's ID plus the schedule count and index, all kept as strings and set empty on
 * construction.
 */
using UnityEngine;

[System.Serializable]
public class pokeLeaguerDatas : MonoBehaviour
{
	public string pokeLeaguerID ;

	// スケジュール内容
	public string scheduleNum ;		// スケジュール数を入れる。
	public string scheduleIndex ;		// 実行スケジュールの順番
	
public pokeLeaguerDatas () {
		this.pokeLeaguerID = string.Empty ;
		this.scheduleNum = string.Empty ;
		this.scheduleIndex = string.Empty ;
	}
	
	public virtual void  Main (){}
}
