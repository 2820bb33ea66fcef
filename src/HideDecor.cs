using System;
using UnityEngine;

/// <summary>
/// Marker: decor whose root carries it does not block the line of sight (Contener, Skills).
/// </summary>
[Serializable]
public class HideDecor : MonoBehaviour
{
}
