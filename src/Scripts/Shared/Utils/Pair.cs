/*
 * Holds two values of any types as settable properties, plus a serializable prefab-and-count entry
 * that Unity can store in components.
 */
using UnityEngine;

public class Pair<T, U>
{
	public T First { get; set; }
	public U Second { get; set; }

	// Constructors
	public Pair() { }

	public Pair(T first, U second)
	{
		this.First = first;
		this.Second = second;
	}
}

[System.Serializable]
public class ObjectCountPair
{
	public GameObject ObjectPrefab;
	public int ObjectCount;
}
