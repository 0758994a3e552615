/*
 * Lays out an 11-dot soccer formation on an NGUI widget tree. UpdateFormationDots parses
 * comma-separated strings of per-player x values, y values and key-position indices. It moves each
 * dot, gives key players a star sprite, and colors each dot by the pitch band that its coordinates
 * fall in. SizeToFit places and scales the dot container to match a pitch sprite.
 * AddPositionMarker places a single dot from a Resources prefab next to another object. Log
 * helpers stay silent unless the game's debug mode is on.
 */
using UnityEngine;
using ObdaFen;

public class DrawFormationUI
{
    /// <summary>
    /// ChangeFormationDotColor picks among these colors. The y band chooses FW, OMF, DMF, the
    /// defender pair or GK, and x splits the defenders into center and side.
    /// </summary>
    private static readonly Color COLOR_FW = new Color(0.87f, 0.25f, 0.27f, 1.0f);  // FW エンジ.
    private static readonly Color COLOR_OMF = new Color(0.94f, 0.59f, 0.0f, 1.0f);  // OMF?オレンジ.
    private static readonly Color COLOR_DMF = new Color(0.94f, 0.74f, 0.0f, 1.0f);  // DMF?黄色.
    private static readonly Color COLOR_CDF = new Color(0.0f, 0.21f, 0.54f, 1.0f);  // CDF CDBじゃないよ見ためが CD.
    private static readonly Color COLOR_SDF = new Color(0.0f, 0.34f, 0.87f, 1.0f);  // SDF.
    private static readonly Color COLOR_GK  = new Color(0.15f, 0.15f, 0.15f, 1.0f);  // GK 黒.

    /// <summary>
    /// key_position_players, pos_x_players, pos_y_players と formationDotPrefab からドットの座標、色、画像を更新する。
    /// </summary>
    /// <param name="key_position_players">Primaryポジションのデリミタ付き文字列</param>
    /// <param name="pos_x_players">X座標のデリミタ付き文字列</param>
    /// <param name="pos_y_players">Y座標のデリミタ付き文字列</param>
    public static void UpdateFormationDots(
        string key_position_players
        , string pos_x_players
        , string pos_y_players
        , GameObject formationImagePrefab
        , GameObject formationDotPrefab
    )
    {
        // Each empty input stops the update before any dot is touched, so the previous layout
        // stays in place.
        if(StringUtil.IsEmpty(key_position_players))
        {
            LogError("[Error] key_position_players is empty.");
            return;
        }
        if(StringUtil.IsEmpty(pos_x_players))
        {
            LogError("[Error] pos_x_players is empty.");
            return;
        }
        if(StringUtil.IsEmpty(pos_y_players))
        {
            LogError("[Error] pos_y_players is empty.");
            return;
        }

        // 各csv形式の文字列を配列に変換する
        int[] positionArray = CommaSplitToIntArray(pos_x_players);
        // The x and y lists each need at least 11 entries, because the loop reads indices 0 to 10;
        // a shorter list throws IndexOutOfRangeException.
        int[] heightArray = CommaSplitToIntArray(pos_y_players);

        // primaryの配列の変換
        int[] keyPositionArray = CommaSplitToIntArray(key_position_players);

        // 11人のドットのスプライトを設定して定位置にセット
        for (int i = 0; i < 11; ++i)
        {
            // 各ドットの取得
            Transform formationDot = formationDotPrefab.transform.Find("dot" + (i + 1) + "/dot");
            // A missing dot or sprite skips only that player; the remaining players are still laid
            // out.
            if(formationDot == null)
            {
                LogWarning("[Warning] dot" + (i + 1) + "/dot が存在しない");
                continue;
            }
            
            // 各ドットのスプライト取得
            UISprite formationDotSprite = formationDot.GetComponent<UISprite>();
            if(formationDotSprite == null)
            {
                LogError("[Error] UISpriteコンポーネントがない");
                continue;
            }

            // X座標とY座標をセット
            Vector3 pos = formationDot.transform.parent.localPosition;
            // Coordinates use a 0 to 100 scale centered on 50. x 50 maps to 0 and x 100 maps to
            // 60. y 0 maps to 90 and y 100 maps to -90, so a low y sits near the top.
            pos.x = (positionArray[i] - 50) * 1.2f; // 1. を差分をつけて大きくする
            pos.y = (heightArray[i] - 50) * -1.8f; // .8 を差分をつけて大きくする
            // The position is set on the parent "dotN" object rather than on the sprite itself.
            formationDot.transform.parent.localPosition = pos;

            // メインのポジションドットは「★」をセットする。
            if (IsKeyPosition(keyPositionArray, i))
            {
                // keyPositionArray holds zero-based dot indices, so "0,5" puts stars on dot1 and
                // dot6; an empty list puts a star on no dot.
                formationDotSprite.spriteName = "star20px";
                formationDotSprite.MakePixelPerfect();
            }
            else
            {
                formationDotSprite.spriteName = "formation_dot";
                formationDotSprite.MakePixelPerfect();
            }

            // 座標に応じた色を設定
            ChangeFormationDotColor(positionArray[i], heightArray[i], formationDotSprite);
        }
    }


    // 指定のGameObjectを生成し、指定の名前をつける
    // args
    //   targetObject : 親にするオブジェクト
    //   objectName : ポジションドットの名前
    // return ポジションドットのGameObject
    public static GameObject AddPositionMarker(GameObject targetObject, string objectName)
    {
        // When targetObject is null, the method returns null and creates no marker.
        if (targetObject == null)
        {
            return null;
        }

        // An existing child with the same name is replaced, so repeated calls do not pile up
        // markers. The name is looked up under targetObject's parent, where the new dot is placed.
        Transform existingDot = targetObject.transform.parent != null ? targetObject.transform.parent.Find(objectName) : null;
        // Destroy takes effect at the end of the frame, so until then the old object and the new
        // one share the same name.
        if (existingDot != null)
        {
            // すでに存在していたら削除
            GameObject.Destroy(existingDot.gameObject);
        }

        // 必要なオブジェクトを生成する
        GameObject loadObject = Resources.Load("formationDotPrefab") as GameObject;
        GameObject formationDot = (GameObject)Object.Instantiate(loadObject, new Vector3(0, 0, 0), Quaternion.identity);
        formationDot.name = objectName;

        // The dot is reparented after it is instantiated, so the localPosition set below is
        // relative to the target's parent; with no parent, it is a world position.
        formationDot.transform.parent = targetObject.transform.parent;

        Vector3 pos = targetObject.transform.localPosition;
        pos.z = pos.z - 5;

        formationDot.transform.localPosition = pos;

        return formationDot;
    }

    /// <summary>
    /// サッカーコートのサイズからポジションドットのサイズをリサイズ
    /// </summary>
    /// <param name="soccerCoatSprite">ピッチのスプライト</param>
    public static void SizeToFit(UISprite soccerCoatSprite, GameObject formationDotPrefab)
    {
        // localScaleは UINinePatch の場合想定の期待に対してスケールしている。何倍ちゃんと小さくスケールしてるか調べて補正する。とりあえず差し込む。
        float innerWidth = soccerCoatSprite.atlas.GetSprite(soccerCoatSprite.spriteName).inner.width;
        float innerHeight = soccerCoatSprite.atlas.GetSprite(soccerCoatSprite.spriteName).inner.height;
        // The scale is the pitch sprite's localScale divided by the size of its inner rectangle;
        // for example, localScale.x 600 with an inner width of 300 gives 2 on x.
        float magnificationX = (soccerCoatSprite.transform.localScale.x / innerWidth);
        float magnificationY = (soccerCoatSprite.transform.localScale.y / innerHeight);

        Vector3 pos = soccerCoatSprite.transform.localPosition;
        pos.z -= 5;
        // The container moves to the pitch with z reduced by 5, the same offset that
        // AddPositionMarker uses.
        formationDotPrefab.transform.localPosition = pos;

        formationDotPrefab.transform.localScale = new Vector3(magnificationX, magnificationY, 1);
    }

    // FormationDot の色を座標から色を見極めて適用する.
    private static void ChangeFormationDotColor(int formPosX, int formPosY, UISprite dotSprite)
    {
        if (dotSprite == null)
        {
            return;
        }

        // Examples: y 10 gives FW and y 50 gives DMF. y 70 gives CDF with x 50 and SDF with x 20.
        // Any y of 80 or more, and any negative y, falls through to GK.
        if (0 <= formPosY && formPosY < 20)
        {
            // FW
            dotSprite.color = COLOR_FW;
        }
        else if (20 <= formPosY && formPosY < 40)
        {
            //OMF
            dotSprite.color = COLOR_OMF;
        }
        else if (40 <= formPosY && formPosY < 65)
        {
            //DMF
            dotSprite.color = COLOR_DMF;
        }
        else if (65 <= formPosY && formPosY < 80)
        {
            //DF
            if (30 <= formPosX && formPosX <= 70)
            {
                //CDF
                dotSprite.color = COLOR_CDF;
            }
            else
            {
                //SDF
                dotSprite.color = COLOR_SDF;
            }
        }
        else
        {
            // GK
            dotSprite.color = COLOR_GK;
        }
    }

    // ポジション座標からメインポジションであるかを判断する。
    private static bool IsKeyPosition(int[] keyPositionPlayers, int index)
    {
        foreach (int pos in keyPositionPlayers)
        {
            if (index == pos)
            {
                return true;
            }
        }


        return false;
    }

    // 英数なるべき「,」でかかれているデリミタ付きの文字列を 数字配列に変換する
    private static int[] CommaSplitToIntArray(string csv)
    {
        // Pieces are parsed with 0 as the fallback, and the count of pieces is kept, so "10,,30"
        // gives three entries.
        var heightArrayStrs = csv.Split(',');
        int[] intArray = new int[heightArrayStrs.Length];
        int i = 0;
        foreach (string element in heightArrayStrs)
        {
            intArray[i] = StringUtil.ParseInt(element, 0);
            ++i;
        }

        return intArray;
    }


    private static void Log(string message)
    {
        // もしデバッグモードでなかったらログ出さない。
        if (!PKSC.GameSettings.instance.GetDebugMode())
        {
            return;
        }

        Debug.Log(message);
    }


    private static void LogWarning(string message)
    {
        // もしデバッグモードでなかったらログ出さない。
        if (!PKSC.GameSettings.instance.GetDebugMode())
        {
            return;
        }

        Debug.LogWarning(message);
    }


    /// <summary>
    /// Errors are also muted outside debug mode, so bad input to UpdateFormationDots then returns
    /// without any message.
    /// </summary>
    private static void LogError(string message)
    {
        // もしデバッグモードでなかったらログ出さない。
        if (!PKSC.GameSettings.instance.GetDebugMode())
        {
            return;
        }

        Debug.LogError(message);
    }
}
