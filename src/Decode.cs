using System;

public static class Decode
{
    /// <summary>
    /// Converts the result of Base64Xor.Decode to an int through Convert.ToInt32.
    /// </summary>
    public static int ToInt(string value)
    {
        return Convert.ToInt32(Base64Xor.Decode(value));
    }
}
