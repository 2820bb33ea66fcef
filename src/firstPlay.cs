/*
 * On a first run only, records this object's level and x/z position as the GameMaster respawn
 * point, then calls CheckPoint and SaveLevel so an initial save exists.
 */
using System;
using UnityScript.Lang;
using System.Collections.Generic;
using System.Collections;

[Serializable]
public class firstPlay : UnityEngine.MonoBehaviour
{
    public firstPlay() {}

    public virtual System.Collections.IEnumerator Start()
    {
        // Waits half a second before checking the flag; an absent key reads as 0, so it counts as
        // never played.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        if (UnityEngine.PlayerPrefs.GetInt("EverPlayed", 0) == 0)
        {
            UnityEngine.PlayerPrefs.SetInt("EverPlayed", 1);
            GameMaster gameMaster = (GameMaster)GetComponent("GameMaster");
            gameMaster.respawnMap = UnityEngine.Application.loadedLevelName;
            gameMaster.respawnX = transform.position.x;
            gameMaster.respawnZ = transform.position.z;
            UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "CheckPoint", new object[]{}, typeof(UnityEngine.MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("SaveLoad"), "SaveLevel", new object[]{}, typeof(UnityEngine.MonoBehaviour));
        }
    }

    public virtual void Main() {}
}
