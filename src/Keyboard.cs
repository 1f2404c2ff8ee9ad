/*
 * Builds a two-row on-screen keyboard of KEY_COUNT prefab buttons, parented to this panel. Twelve
 * of the buttons are letter keys whose textures come from the "Keys" resource folder. The last key
 * of the first row opens a letter, and the last key of the second row deletes one. Start must
 * create the buttons before SetKeys assigns the letters, and SetKeys passes the same letters on to
 * DeleteKeyLetter.
 */
using UnityEngine;

public class Keyboard : MonoBehaviour
{
    const int KEY_COUNT = 14;
    const int OPEN_LETTER_BTN_ID = 14;
    const int DELETE_LETTER_BTN_ID = 15;
    string resourceFolder = "Keys";
    public string openLetterTex_Name;
    public string deleteLetterTex_Name;
    public GameObject keyLetterPrefab;
    /// <summary>
    /// Despite its name, this is the first row's vertical position in percent of the panel; the
    /// second row uses the next field.
    /// </summary>
    public int percentHorizontal_1row = 24;
    public int percentHorizontal_2row = 76;
    GameObject[] keyButton;
    GameObject[] keyLetter;
    GameObject keyDeleteLetter;
    GameObject keyOpenLetter;
    string keys;
    int length;

    void Start()
    {
        length = KEY_COUNT;
        PositioningKeyLetters();
    }

    /// <summary>
    /// Every letter key is re-enabled first, because keys hidden during the previous level would
    /// otherwise stay disabled.
    /// </summary>
    public void SetKeys(string _keys)
    {
        for (int i = 0; i < keyLetter.Length; i++)
        {
            keyLetter[i].GetComponent<DisplayTexture>().enabled = true;
        }

        // The string needs at least twelve characters, one for each letter key, because each key
        // reads keys[i].
        keys = _keys.ToUpper();
        SetTextureKeyLetters();
        GetComponent<DeleteKeyLetter>().SetKeys(keys);
    }

    void PositioningKeyLetters()
    {
        keyButton = new GameObject[length];
        keyLetter = new GameObject[length - 2];

        for (int i = 0; i < length; i ++)
        {
            keyButton[i] = Instantiate(keyLetterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            keyButton[i].GetComponent<ButtonGeneric>().SetParent(this.transform);

            float percentVertical = 0;
            int diff = 0;

            // With 14 keys, the first row holds indices 0 to 6 and the second row 7 to 13. The
            // letter keys are 0 to 5 and 7 to 12, stored in keyLetter at 0 to 5 and 6 to 11.
            if (i < length * 0.5f)
            {
                percentVertical = percentHorizontal_1row;
                diff = 0;
                if (i < (length - 2) * 0.5f)
                {
                    keyLetter[i] = keyButton[i];
                }                    
            }
            else
            {
                percentVertical = percentHorizontal_2row;
                diff = Mathf.RoundToInt(length * 0.5f);
                if (i < length - 1)
                {
                    keyLetter[i - 1] = keyButton[i];
                }
            }

            // The horizontal percent is the key's slot in its row divided by eight. Example: i = 3
            // gives 4 / 8 × 100 = 50, the middle of the row. Each row spans 12.5 to 87.5.
            keyButton[i].GetComponent<ButtonGeneric>().SetPosPercent(((i - diff + 1) / (length * 0.5f + 1)) * 100, percentVertical);
        }

        // length - 8 is index 6, the last key of the first row.
        keyOpenLetter = keyButton[length - 8];
        keyOpenLetter.GetComponent<ButtonGeneric>().SetTexture(openLetterTex_Name);
        keyOpenLetter.GetComponent<ButtonGeneric>().SetId(OPEN_LETTER_BTN_ID);

        keyDeleteLetter = keyButton[length - 1];
        keyDeleteLetter.GetComponent<ButtonGeneric>().SetTexture(deleteLetterTex_Name);
        keyDeleteLetter.GetComponent<ButtonGeneric>().SetId(DELETE_LETTER_BTN_ID);
    }

    public string GetButtonLetter(int index)
    {
        // The index is a position in keyLetter, which matches the uid set in SetTextureKeyLetters.
        return keyLetter[index].GetComponent<ButtonGeneric>().GetTextureName();
    }

    /// <summary>
    /// A negative index is ignored, so callers can pass -1 to mean "no key".
    /// </summary>
    public void ShowBtn(int index, bool isShow)
    {
        if (index > -1)
        {
            keyLetter[index].GetComponent<ButtonGeneric>().enabled = isShow;
        }
    }

    void SetTextureKeyLetters()
    {
        for (int i = 0; i < keyLetter.Length; i ++)
        {
            keyLetter[i].GetComponent<ButtonGeneric>().SetTexture(resourceFolder + "/" + keys[i]);
            keyLetter[i].GetComponent<ButtonGeneric>().SetUid(i);
        }
    }

    public void RemoveKeyLetter(string keyForDelete)
    {
        for (int i = 0; i < keyLetter.Length; i ++)
        {
            // Only the first matching key is hidden, so a letter that appears twice needs two
            // calls.
            if (keyLetter[i].GetComponent<ButtonGeneric>().GetTextureName().Equals(keyForDelete))
            {
                keyLetter[i].GetComponent<ButtonGeneric>().enabled = false;
                break;
            }
        }
    }
}
