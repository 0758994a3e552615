/*
 * Builds an NGUI label's text from a string.Format pattern and an argument list. First it swaps
 * each <localize:ID> token in both for the word that LanguageControlBase returns for that ID. It
 * runs on Start and on every OnEnable, and it can also be run from the component's context menu.
 */
using UnityEngine;
using ObdaFen;
using PKSC;

public class ReplaceLocalizeLabelText : MonoBehaviour
{
    [TooltipAttribute("LabelTextFormatパラメータのフォーマットに埋め込みたい文字列を列挙します。\n" +
                      "<localize:XXXX>と書き込むとローカライズされた文言が挿入されます。")]
    public string[] _replaceTexts;

    [TooltipAttribute("任意の場所に文字列を埋め込みたい場合はC#標準のstring.Format()の形式で表記してください。\n" +
        "{0}などの文字列の挿入置き換えはReplaceTextsの配列に対応します。\n" +
        "<localize:XXXX>と書き込むとローカライズされた文言が挿入されます。")]
    [Multiline]
    public string _labelTextFormat = string.Empty;
    
    void Start()
    {
        // OnEnable runs before Start, so the first activation sets the text twice.
        ReplaceLabelText();
    }

    private void OnEnable()
    {
        ReplaceLabelText();
    }

    [ContextMenu("Exec Replace")]
    public void ReplaceLabelText()
    {
        UILabel target = gameObject.GetComponent<UILabel>();
        // Nothing happens unless a UILabel is on the same object.
        if (target == null)
        {
            return;
        }

        string format = ReplaceLocalizedText(_labelTextFormat);

        // もし置換対象の文字列がない場合はフォーマットをそのまま設定して終了
        if (_replaceTexts == null || _replaceTexts.Length == 0)
        {
            // In this case the format is not passed through string.Format, so a "{0}" stays as
            // literal text.
            target.text = format;
            return;
        }

        // 置換対象の文字列に変換できるテキストはローカライズする。
        string[] replaceTexts = new string[_replaceTexts.Length];        
        int i = 0;
        foreach (string replaceText in _replaceTexts)
        {
            // Example: the format "{0} <localize:12>" with the array ["<localize:5>"] gives word
            // 5, a space, then word 12.
            replaceTexts[i] = ReplaceLocalizedText(replaceText);
            i++;
        }

        // 設定値をもとに文字列を生成して、ラベルに設定する。
        target.text = string.Format(format, replaceTexts);
    }


    // 指定された文字列を解析して、ローカライズされた文言に置換する。
    // 指定された文言はLabelText自体には変更されない。
    protected string ReplaceLocalizedText(string text)
    {
        // ローカライズされた文言を埋め込む指示がない場合はそのまま帰す
        if (!StringUtil.IsMatchRegex(text, @"(\<localize:[0-9]+\>)"))
        {
            return text;
        }

        // Group 1 of each match is the whole token; the second regex pulls out its digits, so
        // "<localize:12>" gives the id "12".
        System.Text.RegularExpressions.MatchCollection mc = StringUtil.MatchesRegex(text, @"(\<localize:[0-9]+\>)");

        string localizedText = text;
        foreach (System.Text.RegularExpressions.Match m in mc)
        {
            // localizeというキーワードとIDを抽出する
            System.Text.RegularExpressions.Match keyword_id_m = StringUtil.MatchRegex(m.Groups[1].Value, @"<localize:(?<id>[0-9]+)>");
            string idStr = keyword_id_m.Groups["id"].Value;

            // 置換する文字列を取得
            localizedText = StringUtil.ReplaceRegex(localizedText, m.Groups[1].Value, SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord(idStr));
        }

        return localizedText;
    }
}
