using System;
using System.Collections;
using UnityEngine;

// The player book's player grid. After the book has moved to another position (currentDicMarge),
// IDGridReplacement gives the cells the players of that position, from the first page, as the
// book's own filter does.
[Serializable]
public class GridID : MonoBehaviour {
	public virtual IEnumerator IDGridReplacement(){
		bookControlScript book = (bookControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(bookControlScript));
		book.createCurrentList();
		book.playerBookPagerInit();
		yield return book.StartCoroutine(book.playerBookListReplace(1));
	}
}
