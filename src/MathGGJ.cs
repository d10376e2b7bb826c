using UnityEngine;

public class MathGGJ
{
    public static Vector2 GetVector2(string input)
    {
        // This accepts both "(x,y)" and "x,y". It throws if there are fewer than two
        // comma-separated parts.
        if (input.StartsWith("(") && input.EndsWith(")"))
        {
            input = input.Substring(1, input.Length - 2);
        }

        // split the items
        string[] sArray = input.Split(',');

        // assign at the correct place
        // The numbers are read with a decimal point whatever the culture, as Vector2 prints them.
        float x = float.Parse(sArray[0], System.Globalization.CultureInfo.InvariantCulture);
        float y = float.Parse(sArray[1], System.Globalization.CultureInfo.InvariantCulture);
        return new Vector2(x, y);
    }
}
