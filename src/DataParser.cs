/*
 * Turns int and long arrays into comma-joined text and back, and an int-to-int dictionary into
 * comma-joined key:value pairs and back. Reading drops empty entries, so an empty string gives an
 * empty array or dictionary, while a non-numeric entry makes Convert throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Text forms of arrays and of a dictionary, for PlayerPrefs: "1,2,3" and "1:2,5:3".
/// </summary>
public static class DataParser
{
	public static string WriteIntMass(int[] mass)
	{
		return string.Join(",", mass);
	}

	public static int[] ReadIntMass(string text)
	{
		return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray();
	}

	public static string WriteInt64Mass(long[] mass)
	{
		return string.Join(",", mass);
	}

	public static long[] ReadInt64Mass(string text)
	{
		return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt64(x)).ToArray();
	}

	public static string WriteDictionaryIntInt(Dictionary<int, int> dict)
	{
		// Pairs are written in the dictionary's enumeration order.
		return string.Join(",", dict.Select(x => x.Key + ":" + x.Value));
	}

	public static Dictionary<int, int> ReadDictionaryIntInt(string text)
	{
		// A repeated key makes ToDictionary throw, and an entry with no colon has no x[1] to read.
		return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(':')).ToDictionary(x => Convert.ToInt32(x[0]), x => Convert.ToInt32(x[1]));
	}
}
