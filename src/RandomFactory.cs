/*
 * Random picks from collections: extension methods for arrays and sequences, and a holder of
 * GameObjects that returns one by index, or one at random, and null for an index out of range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RandomExtensions
{
	public static T Rnd<T>(this T[] items)
	{
		return items[UnityEngine.Random.Range(0, items.Length)];
	}
	
	public static T Rnd<T>(this IEnumerable<T> items)
	{
		var lst = items.ToList();
		return lst[UnityEngine.Random.Range(0, lst.Count)];
	}
}

public class RandomFactory
{
	public GameObject[] Objects;

	public RandomFactory() {}

	public GameObject Get(int i) { return i >= 0 && i < Objects.Length ? Objects[i] : null; }
	public GameObject GetRandom() { return Get(UnityEngine.Random.Range(0, Objects.Length)); }
}
