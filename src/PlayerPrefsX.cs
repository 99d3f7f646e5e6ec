/*
 * Saves arrays and vectors in PlayerPrefs as single strings. Bool, int and float arrays are joined
 * with '|' using each value's default text form and parsed back with Convert. String arrays use a
 * chosen separator, newline by default. A Vector3 is saved as a three-float array. Setters refuse
 * empty arrays and return false. Getters return an empty array when the key is missing; the
 * overloads with a default instead return a default array of the given size.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX
{
    public static bool SetVector3(string key, Vector3 vector)
    {
        // Stored as three floats; for example (1, 2.5, 0) becomes "1|2.5|0".
        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] vectorArray = GetFloatArray(key);

        // A missing key gives a zero-length array, so this returns Vector3.zero. Any values beyond
        // the third are ignored.
        if (vectorArray.Length < 3)
            return Vector3.zero;

        return new Vector3(vectorArray[0], vectorArray[1], vectorArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // Returning false leaves any value already saved under the key unchanged.
        if (boolArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();

        // A separator follows every value but the last; for example {true, false} is stored as
        // "True|False".
        for (int i = 0; i < (boolArray.Length - 1); i++)
            builder.Append(boolArray[i]).Append("|");

        builder.Append(boolArray[boolArray.Length - 1]);

        PlayerPrefs.SetString(key, builder.ToString());

        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] stringArray = PlayerPrefs.GetString(key).Split(new char[] { '|' });
            bool[] boolArray = new bool[stringArray.Length];

            for (int i = 0; i < stringArray.Length; i++)
                boolArray[i] = Convert.ToBoolean(stringArray[i]);

            return boolArray;
        }

        return new bool[0];
    }


    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        // The default array is built only when the key is missing. A stored value keeps its own
        // length, whatever defaultSize says.
        if (PlayerPrefs.HasKey(key))
            return GetBoolArray(key);
        else
        {
            bool[] defaultArray = new bool[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                defaultArray[i] = defaultValue;

            return defaultArray;
        }
    }


    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < (intArray.Length - 1); i++)
            builder.Append(intArray[i]).Append("|");

        // The last value is written without a trailing separator, so splitting gives exactly one
        // element per value.
        builder.Append(intArray[intArray.Length - 1]);

        PlayerPrefs.SetString(key, builder.ToString());

        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] stringArray = PlayerPrefs.GetString(key).Split(new char[] { '|' });
            int[] intArray = new int[stringArray.Length];

            // Each piece must be integer text; Convert.ToInt32 throws on anything else.
            for (int i = 0; i < stringArray.Length; i++)
                intArray[i] = Convert.ToInt32(stringArray[i]);

            return intArray;
        }

        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return GetIntArray(key);
        else
        {
            int[] defaultArray = new int[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                defaultArray[i] = defaultValue;

            return defaultArray;
        }
    }


    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();

        // Floats are written with the current culture's number format, and Convert.ToSingle reads
        // with it too, so a value such as 2.5 reads back as long as the culture doesn't change
        // between save and load.
        for (int i = 0; i < (floatArray.Length - 1); i++)
            builder.Append(floatArray[i]).Append("|");

        builder.Append(floatArray[floatArray.Length - 1]);

        PlayerPrefs.SetString(key, builder.ToString());

        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] stringArray = PlayerPrefs.GetString(key).Split(new char[] { '|' });
            float[] floatArray = new float[stringArray.Length];

            // One float per '|'-separated piece, in the order they were saved.
            for (int i = 0; i < stringArray.Length; i++)
                floatArray[i] = Convert.ToSingle(stringArray[i]);

            return floatArray;
        }

        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return GetFloatArray(key);
        else
        {
            float[] defaultArray = new float[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                defaultArray[i] = defaultValue;

            return defaultArray;
        }
    }

    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
            return false;

        // String.Join places the separator only between elements. A separator inside an element
        // would split it into extra elements when read back.
        PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray));

        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // Uses newline as the separator, which the single-key GetStringArray overload also uses.
        return SetStringArray(key, '\n', stringArray);
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(separator);

        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split('\n');

        return new string[0];
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        // As with the other default overloads, a stored value wins over defaultSize.
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(separator);
        else
        {
            string[] defaultArray = new string[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                defaultArray[i] = defaultValue;

            return defaultArray;
        }
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Uses the same newline separator as the default setter.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
