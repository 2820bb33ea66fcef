/*
 * Component that only holds a public integer icon number.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable][AddComponentMenu ("Scripts Triés/Objets/Display Icon [!]")]
public class DisplayIcon : MonoBehaviour 
{
	public int iconNumber;
	
}
