/*
 * Empty component: Start, Update and Main do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Book : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
