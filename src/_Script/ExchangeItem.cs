/*
 * Trades itemIn for itemOut in the Inventory found on the root of an ActionField inside this
 * trigger, at most howManyTime times. The trigger callbacks hold that Inventory reference, and
 * Update trades on every frame that input flag 4 is down.
 */
namespace _Script
{
    using System;
    using UnityEngine;

    [AddComponentMenu("Scripts Triés/Objets/Exchange Item")]
    [Serializable]
    public class ExchangeItem : MonoBehaviour
    {
        private Inventory Inventaire;
        public int howManyTime;
        public string itemIn;
        public string itemOut;

        /// <summary>
        /// The &amp;&amp; short-circuits, so at a count of 0 nothing is removed, and itemOut is
        /// added only when RetirerObjet reports success. A negative howManyTime never counts down
        /// to zero, so trades don't stop.
        /// </summary>
        public virtual void Echange()
        {
            if ((howManyTime != 0) && Inventaire.RetirerObjet(itemIn))
            {
                Inventaire.AjouterObjet(itemOut, true);
                howManyTime--;
            }
        }

        public virtual void Update()
        {
            // As a lever or a door: the use key trades while an ActionField is in the trigger.
            if ((Inventaire != null) && ((InputC) Inventaire.GetComponent("InputC")).isInputDown[4])
            {
                Echange();
            }
        }

        public virtual void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.name == "ActionField")
            {
                Inventaire = (Inventory) col.transform.root.GetComponent("Inventory");
            }
        }

        public virtual void OnTriggerExit(Collider col)
        {
            // Leaving the trigger stops the trades.
            if (col.gameObject.name == "ActionField")
            {
                Inventaire = null;
            }
        }
    }
}
