/*
 * String and list extension helpers with no shared state between them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class APIExtention
{
    /// <summary>
    /// Corrects this string.
    /// </summary>
    /// <returns>The string.</returns>
    /// <param name="input">Input.</param>
    public static string CorrectString(this string input)
    {
        // Null or empty input comes back as null, not as an empty string.
        if (string.IsNullOrEmpty(input))
            return null;
        return input.Replace("\r", string.Empty);
    }

    public static void Shuffle<T>(this IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            // Range with ints excludes its max, so n + 1 lets an item stay put; this Fisher–Yates
            // pass shuffles in place.
            int k = UnityEngine.Random.Range(0, n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
}
