/*
 * A singleton word lookup whose base version logs an error and returns an empty string, so a label
 * built from it comes out blank.
 */
using UnityEngine;

public class LanguageControlBase : SingletonMonoBehaviour<LanguageControlBase>
{
    public virtual string GetWord(string wordID)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        return string.Empty;
    }
}
