/*
 * When an object named ActionField enters the trigger, chooses this Door's linkedTo destination.
 * The three arrays are read in parallel by index, and the first index whose inventory and switch
 * conditions both pass wins; an empty condition always passes.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class porteMultiZone : UnityEngine.MonoBehaviour
{
    private Door scriptDoor;
    private Inventory Inventaire;
    private Switches Switches;
    public UnityEngine.GameObject[] envoieSur;
    public string[] inventaireCondition;
    public string[] switchCondition;

    public porteMultiZone() {}

    public virtual void Start()
    {
        scriptDoor = (Door)GetComponent("Door");
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.name == "ActionField") {
            Switches = (Switches)col.transform.root.GetComponent("Switches");
            Inventaire = (Inventory)col.transform.root.GetComponent("Inventory");
            // Both condition arrays must be at least as long as envoieSur.
            for (int i = 0; i < envoieSur.Length; i++) {
                if ((inventaireCondition[i] == string.Empty) || Inventaire.Possede(inventaireCondition[i])) {
                    if ((switchCondition[i] == string.Empty) || Switches.HasSwitch(switchCondition[i])) {
                        scriptDoor.linkedTo = envoieSur[i];
                        return;
                    }
                }
            }
            // Reached only when no index matched: the last destination is used and a warning is
            // logged, so empty last conditions make it a catch-all.
            scriptDoor.linkedTo = envoieSur[envoieSur.Length - 1];
            UnityEngine.Debug.LogWarning("Cette porte n\'a trouvé aucun match, vous pouvez mettre \"\" comme valeur a la dernière condition de switche et d\'inventaire");
        }
    }

    public virtual void Main() {}
}
