/*
 * Adds the number typed in the input field to the year shown in text. For example, a year of 2000
 * and an input of -5 give 1995.
 */
using UnityEngine;
using System;
using TMPro;

public class TimeSkip : MonoBehaviour
{
    public TextMeshPro text;
    public TMP_InputField inptxt;
    int year;
    int years;
    public void YearChange()
    {
        Int32.TryParse(text.text, out year);
        // NumberStyles.Number accepts a leading sign and group separators in the current culture;
        // a failed parse leaves 0, so the year stays unchanged.
        Int32.TryParse(inptxt.text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out years);
        text.text = (year + years).ToString();
    }
}
