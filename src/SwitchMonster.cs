/*
 * Records a named switch on the Player-tagged object's Switches component when a creature-death
 * notification names this object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SwitchMonster : MonoBehaviour
{
    public string switchAdded;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCreatureDeath(GameObject creature)
    {
        // Deaths of other creatures are ignored; AddSwitch is looked up by name at runtime.
        if (creature == gameObject) UnityRuntimeServices.Invoke(GameObject.FindGameObjectWithTag("Player").GetComponent("Switches"), "AddSwitch", new object[] { switchAdded }, typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }

    public SwitchMonster()
    {
    }
}
