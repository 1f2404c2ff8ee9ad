/*
 * Shows a non-negative integer using the child objects as digit images. Each child is a
 * DisplayTexture whose texture is named after its digit character. Awake collects the children in
 * transform order: digit[0] holds the units, digit[1] the tens, and so on. Start draws the value
 * saved in PlayerPrefs under option_Name when that name is set, and other code can call DrawValue
 * directly. SetStartPos has an effect only when manualStartPosition is on.
 */
using System.Collections;
using UnityEngine;

public class DrawNumber : MonoBehaviour
{
    /// <summary>
    /// Half the spacing between neighbouring digits, as a percent of the first digit's width.
    /// </summary>
    public float intentPercent = 33;
    public string option_Name;
    public bool manualStartPosition;
    GameObject[] digit;
    string valueString;
    int countDigit;
    bool initialized;
    /// <summary>
    /// Stays zero unless it is taken from digit[0]'s first position or set through SetStartPos.
    /// </summary>
    Vector2 startPos = Vector2.zero;
    
    void Awake()
    {
        int digitIndex = 0;

        digit = new GameObject[this.transform.childCount];

        foreach (Transform child in this.transform)
        {
            digit[digitIndex++] = child.gameObject;
        }
    }

    void Start()
    {
        if (!option_Name.Equals(string.Empty))
        {
            DrawInitValue();
        }
    }

    void DrawInitValue()
    {
        // A missing key keeps -1, which DrawValue treats as "hide every digit".
        int value = -1;

        if (PlayerPrefs.HasKey(option_Name))
        {
            value = PlayerPrefs.GetInt(option_Name);
        }

        DrawValue(value);
    }

    public void DrawValue(int _value)
    {
        // Every digit is hidden first, so a shorter number doesn't leave stale digits behind from
        // a longer one.
        for (int i = 0; i < digit.Length; i++)
        {
            digit[i].GetComponent<DisplayTexture>().enabled = false;
        }

        if (_value >= 0)
        {
            // Example: 127 becomes "127", so three digit objects are enabled.
            valueString = _value + string.Empty;
            countDigit = valueString.Length;

            for (int i = 0; i < countDigit; i ++)
            {
                digit[i].GetComponent<DisplayTexture>().enabled = true;
            }

            // The coroutine runs up to its yield now and finishes next frame, so the positions are
            // set after SetPictures below has swapped the textures.
            StartCoroutine(CalcPos());
            SetPictures();
        }
    }

    public void SetStartPos(Vector2 _startPos)
    {
        if (manualStartPosition)
        {
            // Turns a center point into a top-left position by subtracting half of the first
            // digit's size.
            startPos = _startPos - digit[0].GetComponent<DisplayTexture>().GetTextureSize() * 0.5f;
        }
    }

    IEnumerator CalcPos()
    {
        yield return null;
        float intent = digit[0].GetComponent<DisplayTexture>().GetTextureSize().x * (intentPercent * 0.01f);

        if (!manualStartPosition)
        {
            // Without manual positioning, digit[0]'s laid-out position is captured once and reused
            // for every later value, so each number is centered on the same spot.
            if (!initialized)
            {
                startPos = digit[0].GetComponent<DisplayTexture>().GetTexturePos();
                initialized = true;
            }
        }

        // Digits are laid out from the units, centered on startPos, with a step of 2 × intent
        // between them. Example: a digit width of 60 and intentPercent 33 give intent 19.8; for
        // three digits the units sit at +39.6, the tens at 0 and the hundreds at -39.6. Counts
        // other than one to four leave the positions untouched.
        switch (countDigit)
        {
            case 1:
                digit[0].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x, startPos.y));
                break;
            
            case 2:
                digit[0].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x + intent, startPos.y));
                digit[1].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x - intent, startPos.y));
                break;
                
            case 3:
                digit[0].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x + intent * 2, startPos.y));
                digit[1].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x, startPos.y));
                digit[2].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x - intent * 2, startPos.y));
                break;
            
            case 4:
                digit[0].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x + intent * 3, startPos.y));
                digit[1].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x + intent, startPos.y));
                digit[2].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x - intent, startPos.y));
                digit[3].GetComponent<DisplayTexture>().SetTexturePos(new Vector2(startPos.x - intent * 3, startPos.y));
                break;
        }
    }

    void SetPictures()
    {
        // The indices are reversed so that digit[0] gets the last character. Example: "127" sets
        // digit[0] to "7", digit[1] to "2" and digit[2] to "1".
        switch (countDigit)
        {
            case 1:
                digit[0].GetComponent<DisplayTexture>().SetTexture(valueString);
                break;
            
            case 2:
                digit[0].GetComponent<DisplayTexture>().SetTexture(valueString[1] + string.Empty);
                digit[1].GetComponent<DisplayTexture>().SetTexture(valueString[0] + string.Empty);
                break;

            case 3:
                digit[0].GetComponent<DisplayTexture>().SetTexture(valueString[2] + string.Empty);
                digit[1].GetComponent<DisplayTexture>().SetTexture(valueString[1] + string.Empty);
                digit[2].GetComponent<DisplayTexture>().SetTexture(valueString[0] + string.Empty);
                break;
            
            case 4:
                digit[0].GetComponent<DisplayTexture>().SetTexture(valueString[3] + string.Empty);
                digit[1].GetComponent<DisplayTexture>().SetTexture(valueString[2] + string.Empty);
                digit[2].GetComponent<DisplayTexture>().SetTexture(valueString[1] + string.Empty);
                digit[3].GetComponent<DisplayTexture>().SetTexture(valueString[0] + string.Empty);
                break;
        }
    }
}
