/*
 * A Serializable pair of a level GameObject and its skybox material.
 */
using UnityEngine;
using System;

[Serializable]
public class MultiPlayerWorlds
{
	public GameObject Level;
	public Material SkyBox;
}
