/*
 * Draws a number's decimal digits as sprites. Each digit goes into the matching slot of
 * _go_numbers using _numbers[digit], and slots after the last digit are cleared.
 */
using System;
using UnityEngine;

public class ShowText : MonoBehaviour
{
    public static void SetScore(int _value, GameObject[] _go_numbers, Sprite[] _numbers)
    {
        char[] score = _value.ToString().ToCharArray();
        // When there are more digits than slots, the extra digits are cut from the end, so 12345
        // in three slots shows 123.
        if (score.Length > _go_numbers.Length)
        {
            score = _value.ToString().Substring(0, _go_numbers.Length).ToCharArray();
        }
        for (int i = 0; i < score.Length; i++)
        {
            int value = Int32.Parse(score[i].ToString());
            _go_numbers[i].GetComponent<SpriteRenderer>().sprite = _numbers[value];
        }
        for (int i = score.Length; i < _go_numbers.Length; i++)
        {
            _go_numbers[i].GetComponent<SpriteRenderer>().sprite = null;
        }
    }
}
