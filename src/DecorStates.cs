/*
 * Component that only holds a public array of materials.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class DecorStates  : MonoBehaviour 
{
	 public Material[] mat;
}
