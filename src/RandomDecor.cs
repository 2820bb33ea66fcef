using System;
using UnityEngine;

/// <summary>
/// Marker: the tilers (WallsComplete, FacadeComplete, StructureComplete) on the same object wait
/// a frame before setting their atlas cell.
/// </summary>
[Serializable]
public class RandomDecor : MonoBehaviour
{
}
