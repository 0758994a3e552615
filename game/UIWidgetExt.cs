/*
 * Computes the left, right, bottom and top edges of a UIWidget in its parent's local space from
 * its transform, reading localScale as the widget's size along each axis. Each method offsets
 * localPosition by how far the pivot lies from the requested edge: nothing when the pivot is on
 * that edge, the full scale when it is on the opposite edge, and half the scale otherwise.
 */
using UnityEngine;

public static class UIWidgetExt
{
    /// <summary>
    /// Local position の左位置を取得します
    /// </summary>
    public static float GetLocalLeft(this UIWidget self)
    {
        switch (self.pivot)
        {
            case UIWidget.Pivot.Left:
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.BottomLeft:
                return self.transform.localPosition.x;

            case UIWidget.Pivot.Right:
            case UIWidget.Pivot.TopRight:
            case UIWidget.Pivot.BottomRight:
                // With the pivot on the right edge, x = 100 and scale.x = 40 put the left edge at
                // 60.
                return self.transform.localPosition.x - self.transform.localScale.x;
        }
        // Pivots not listed above, such as Center, Top or Bottom, are horizontally centered: x =
        // 100 and scale.x = 40 give 80.
        return self.transform.localPosition.x - self.transform.localScale.x * 0.5f;
    }

    /// <summary>
    /// Local position の右位置を取得します
    /// </summary>
    public static float GetLocalRight(this UIWidget self)
    {
        switch (self.pivot)
        {
            case UIWidget.Pivot.Left:
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.BottomLeft:
                return self.transform.localPosition.x + self.transform.localScale.x;

            case UIWidget.Pivot.Right:
            case UIWidget.Pivot.TopRight:
            case UIWidget.Pivot.BottomRight:
                return self.transform.localPosition.x;
        }
        return self.transform.localPosition.x + self.transform.localScale.x * 0.5f;
    }

    /// <summary>
    /// Local position の下位置を取得します
    /// </summary>
    public static float GetLocalBottom(this UIWidget self)
    {
        switch (self.pivot)
        {
            case UIWidget.Pivot.Bottom:
            case UIWidget.Pivot.BottomLeft:
            case UIWidget.Pivot.BottomRight:
                return self.transform.localPosition.y;

            case UIWidget.Pivot.Top:
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.TopRight:
                return self.transform.localPosition.y - self.transform.localScale.y;
        }
        // Vertically centered pivots, such as Center, Left or Right, land here: y = 10 and scale.y
        // = 30 give -5.
        return self.transform.localPosition.y - self.transform.localScale.y * 0.5f;
    }

    /// <summary>
    /// Local position の上位置を取得します
    /// </summary>
    public static float GetLocalTop(this UIWidget self)
    {
        switch (self.pivot)
        {
            case UIWidget.Pivot.Bottom:
            case UIWidget.Pivot.BottomLeft:
            case UIWidget.Pivot.BottomRight:
                // With a bottom pivot the top edge lies one full height above localPosition.y.
                return self.transform.localPosition.y + self.transform.localScale.y;

            case UIWidget.Pivot.Top:
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.TopRight:
                return self.transform.localPosition.y;
        }
        return self.transform.localPosition.y + self.transform.localScale.y * 0.5f;
    }
}
