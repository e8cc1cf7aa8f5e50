/*
 * A Serializable container holding an array of MultiPlayerWorlds entries.
 */
using UnityEngine;
using System;

[Serializable]
public class MultiPlayerPackage {
	public MultiPlayerWorlds[]	Levels;
}
