/*
 * Renders an integer as up to five digit sprites, one Transform per decimal place, from firstDigit
 * (ones) to fifthDigit (ten-thousands). setNum splits the value into place digits. For each place
 * it then sets the UISprite name to "combo_book_" plus the digit, a white or dark gray tint, and a
 * localScale multiplied by size. Zeros to the left of the highest nonzero digit are dimmed, so 305
 * shows two gray zeros followed by a white 3, 0 and 5. setNum2 runs the same steps for the two
 * lowest places only, and the RUN context-menu entry replays setNum with the serialized num.
 */
using System;

[Serializable]
public class fiveDigitReplaceScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each digit Transform must carry a UISprite component, which is fetched again with
    /// GetComponent and cast on every color and sprite assignment.
    /// </summary>
    public UnityEngine.Transform firstDigit;
    public UnityEngine.Transform secondDigit;
    public UnityEngine.Transform thirdDigit;
    public UnityEngine.Transform fourthDigit;
    public UnityEngine.Transform fifthDigit;
    /// <summary>
    /// Multiplier applied to every base scale; with size 0.5 a digit 1 gets localScale (11, 16.5,
    /// 1) and a digit 7 gets (21, 16, 1).
    /// </summary>
    public float size;
    /// <summary>
    /// Only setInspector reads this value; setNum and setNum2 take their number as a parameter and
    /// never store it here.
    /// </summary>
    public int num;

    /// <summary>
    /// Start and Update are empty, so the sprites change only when setNum, setNum2 or the RUN menu
    /// entry is invoked.
    /// </summary>
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Adds a RUN entry to this component's context menu in the inspector, so the serialized num
    /// can be pushed to the sprites by hand.
    /// </summary>
    [UnityEngine.ContextMenu("RUN")]
    public virtual void setInspector()
    {
        setNum(this.num);
    }

    /// <summary>
    /// Splits a into place digits and updates all five sprites; a = 4071 gives fifth 0, fourth 4,
    /// third 0, second 7, first 1. Inputs are expected to lie from 0 to 99999. For larger values
    /// the quotient stays in fifthDigitValue, so 123456 gives 12 and the sprite name
    /// "combo_book_12". Negative values produce negative digits because C# integer division and
    /// modulo truncate toward zero.
    /// </summary>
    public virtual void setNum(int a)
    {
        // Integer division takes off the highest place, and each following modulo keeps only the
        // lower places for the next division.
        int fifthDigitValue = a / 10000;
        int remainingA = a % 10000;
        int fourthDigitValue = remainingA / 1000;
        remainingA %= 1000;
        int thirdDigitValue = remainingA / 100;
        remainingA %= 100;
        int secondDigitValue = remainingA / 10;
        remainingA %= 10;
        int firstDigitValue = remainingA;

        // Fifth digit
        if (fifthDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.fifthDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);
            ((UISprite)((UnityEngine.Component)this.fifthDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", fifthDigitValue.ToString());

            // A digit 1 gets a narrower, slightly taller base scale of 22 by 33, and a 4 gets 38
            // by 32. Every other digit, and every zero, uses 42 by 32; z stays 1.
            if (fifthDigitValue == 1)
                this.fifthDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (fifthDigitValue == 4)
                this.fifthDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.fifthDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            // A zero in the top place is always a leading zero, so it gets the default 42 by 32
            // scale and a 0.2 gray tint.
            this.fifthDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            ((UISprite)((UnityEngine.Component)this.fifthDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(0.2f, 0.2f, 0.2f, 1);

            ((UISprite)((UnityEngine.Component)this.fifthDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }

        // Fourth digit
        if (fourthDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.fourthDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.fourthDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", fourthDigitValue.ToString());

            if (fourthDigitValue == 1)
                this.fourthDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (fourthDigitValue == 4)
                this.fourthDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.fourthDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            this.fourthDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            // A zero here is dimmed only when the place above is also zero. Under a nonzero fifth
            // digit it is a real zero and stays white; for example, 10234 shows a white 0 in this
            // place.
            if (fifthDigitValue == 0)
                ((UISprite)((UnityEngine.Component)this.fourthDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(0.2f, 0.2f, 0.2f, 1);
            else
                ((UISprite)((UnityEngine.Component)this.fourthDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.fourthDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }

        // Third digit
        if (thirdDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.thirdDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.thirdDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", thirdDigitValue.ToString());

            if (thirdDigitValue == 1)
                this.thirdDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (thirdDigitValue == 4)
                this.thirdDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.thirdDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            this.thirdDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            // The same rule is extended one place down: this zero is gray only when both higher
            // places are zero. So 1005 draws it white, while 5 draws it gray.
            if (fourthDigitValue == 0 && fifthDigitValue == 0)
                ((UISprite)((UnityEngine.Component)this.thirdDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(0.2f, 0.2f, 0.2f, 1);
            else
                ((UISprite)((UnityEngine.Component)this.thirdDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.thirdDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }

        // Second digit
        if (secondDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", secondDigitValue.ToString());

            if (secondDigitValue == 1)
                this.secondDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (secondDigitValue == 4)
                this.secondDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.secondDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            this.secondDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            // This zero is dimmed only when all three higher places are zero, so 5 shows gray
            // zeros here and above, while 105 keeps this zero white.
            if (thirdDigitValue == 0 && fourthDigitValue == 0 && fifthDigitValue == 0)
                ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(0.2f, 0.2f, 0.2f, 1);
            else
                ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }

        // First digit
        if (firstDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", firstDigitValue.ToString());

            if (firstDigitValue == 1)
                this.firstDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (firstDigitValue == 4)
                this.firstDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.firstDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            // The ones place is never dimmed, so a value of 0 shows four gray zeros followed by
            // one white zero.
            this.firstDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }
    }

    /// <summary>
    /// Computes all five place digits like setNum but updates only secondDigit and firstDigit,
    /// leaving the three higher sprites as they were. Values of 100 or more therefore show only
    /// their last two digits; 345 shows 4 and 5.
    /// </summary>
    public virtual void setNum2(int a)
    {
        int fifthDigitValue = a / 10000;
        int remainingA = a % 10000;
        int fourthDigitValue = remainingA / 1000;
        remainingA %= 1000;
        int thirdDigitValue = remainingA / 100;
        remainingA %= 100;
        int secondDigitValue = remainingA / 10;
        remainingA %= 10;
        int firstDigitValue = remainingA;

        // Second digit
        if (secondDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", secondDigitValue.ToString());

            if (secondDigitValue == 1)
                this.secondDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (secondDigitValue == 4)
                this.secondDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.secondDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            this.secondDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            // The tens zero is dimmed only when the hundreds place is zero; the fourth and fifth
            // places are not checked. So 1005 gives a gray tens zero here, whereas setNum draws it
            // white.
            if (thirdDigitValue == 0)
                ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(0.2f, 0.2f, 0.2f, 1);
            else
                ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).color =
                    new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.secondDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }

        // First digit
        if (firstDigitValue != 0)
        {
            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                Boo.Lang.Runtime.RuntimeServices.op_Addition("combo_book_", firstDigitValue.ToString());

            if (firstDigitValue == 1)
                this.firstDigit.transform.localScale =
                    new UnityEngine.Vector3(22 * this.size, 33 * this.size, 1);
            else if (firstDigitValue == 4)
                this.firstDigit.transform.localScale =
                    new UnityEngine.Vector3(38 * this.size, 32 * this.size, 1);
            else
                this.firstDigit.transform.localScale =
                    new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);
        }
        else
        {
            // As in setNum, a zero in the ones place keeps a white tint.
            this.firstDigit.transform.localScale =
                new UnityEngine.Vector3(42 * this.size, 32 * this.size, 1);

            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).color =
                new UnityEngine.Color(1, 1, 1, 1);

            ((UISprite)((UnityEngine.Component)this.firstDigit).gameObject.GetComponent(typeof(UISprite))).spriteName =
                "combo_book_0";
        }
    }

    public virtual void Main()
    {
    }
}
