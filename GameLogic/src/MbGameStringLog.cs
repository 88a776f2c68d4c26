/*
 * Adds messages to an NGUI UITextList, each prefixed with an NGUI color tag chosen by an
 * ETextColor value. It can also fill the list with alternating sample lines at Start for layout
 * testing.
 */
using UnityEngine;
using System;

public class MbGameStringLog : MonoBehaviour
{

    public enum ETextColor
    {
        ETC_BLACK = 0,
        ETC_WHITE,
        ETC_RED,
        ETC_GREEN,
        ETC_BLUE,

        ETC_COUNT,
        ETC_NORMAL = ETC_BLACK
    }

    /// <summary>
    /// Indexed by the enum value, so its length must equal ETC_COUNT. ETC_BLACK, and therefore
    /// ETC_NORMAL, gets [AAAAAA], and ETC_WHITE gets [FFFFFF].
    /// </summary>
    static string[] ColorString = { "[AAAAAA]", "[FFFFFF]", "[FF0000]", "[00FF00]", "[0000FF]" };

    public UITextList textList;
    public bool fillWithDummyData;

    // Use this for initialization
    void Start()
    {
        if (fillWithDummyData && textList != null)
        {
            for (int i = 0; i < 30; ++i)
            {
                textList.Add(((i % 2 == 0) ? "[FFFFFF]" : "[AAAAAA]") + "This is an example paragraph for the text heroList, testing line " + i + "[-]");
            }
        }
    }

    public void OnSubmit(String value, ETextColor color)
    {
        if (textList != null)
        {
            // Stripping removes any NGUI markup in the message, so it cannot change the color tag
            // added in front. A message that is empty after stripping is dropped.
            string text = NGUIText.StripSymbols(value);

            // Out-of-range values fall back to ETC_NORMAL, which keeps the index inside
            // ColorString.
            if (color < 0 || color >= ETextColor.ETC_COUNT)
            {
                color = ETextColor.ETC_NORMAL;
            }

            if (!string.IsNullOrEmpty(text))
            {
                textList.Add(ColorString[(int)color] + text);
            }
        }
    }
}
