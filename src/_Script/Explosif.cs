/*
 * Handles a bomb object. Resistance rolls in TakeDamage wear down life, and at zero or below
 * Explode plays a sound, spawns the explosion effect and casts eight rays from the bomb. SetDamage
 * then hurts PNJ and StatsPlayer hits, collapses SpawnCreature hits, sets off other Explosif
 * objects in a chain, and opens StructureComplete objects whose bombe is set. The bomb destroys
 * itself 0.3 seconds after exploding.
 */
namespace _Script
{
    using System;
    using System.Collections;
    using Boo.Lang.Runtime;
    using UnityEngine;
    using UnityScript.Lang;

    [Serializable]
    public class Explosif : MonoBehaviour
    {
        /// <summary>
        /// Only y is read: PNJ take it cast to int and StatsPlayer take half, so the default of 10
        /// deals 10 and 5.
        /// </summary>
        public Vector2 damageMinMax = new Vector2(1f, 10f);
        public int distance = 0x19;
        public GameObject explosion;
        public int life;
        [HideInInspector]
        public GameObject poseurBombe;
        public int resEclair;
        public int resFeu;
        public int resGlace;
        public int resPhysique;
        public bool sensibiliteChaleur;

        public virtual void Explode()
        {
            ((AudioPlayer)GetComponent(typeof(AudioPlayer))).PlaySound("Bombe");
            UnityEngine.Object.Destroy(transform.GetChild(0).gameObject);
            renderer.enabled = false;
            // The collider is turned off before GetHits, and raycasts skip disabled colliders.
            // This bomb's own rays therefore can't hit it and call Explode again, and a bomb set
            // off later in a chain can't strike it either.
            collider.enabled = false;
            GameObject explosionInstance = (GameObject) UnityEngine.Object.Instantiate(explosion, transform.position, Quaternion.identity);
            explosionInstance.transform.eulerAngles = new Vector3(270f, 0f, 0f);
            explosionInstance.transform.parent = transform;
            Vector3 position = explosionInstance.transform.position;
            position.y = 1.656f;
            explosionInstance.transform.position = position;
            GetHits();
            // The explosion instance is a child of the bomb, so it is destroyed with the bomb
            // after 0.3 seconds.
            UnityEngine.Object.Destroy(gameObject, 0.3f);
        }

        /// <summary>
        /// i takes only −1 and 1, so eight rays of length distance (25 by default) leave the bomb;
        /// for i = −1 they point along (0,0,−1), (−1,0,0), (−1,0,1) and (−1,0,−1). Each ray's hits
        /// go to SetDamage separately.
        /// </summary>
        public virtual void GetHits()
        {
            for (int i = -1; i <= 1; i++)
            {
                if (i != 0)
                {
                    RaycastHit[] hitsAlongZ = Physics.RaycastAll(transform.position, new Vector3(0f, 0f, i), distance);
                    SetDamage(hitsAlongZ);
                    RaycastHit[] hits = Physics.RaycastAll(transform.position, new Vector3(i, 0f, 0f), distance);
                    SetDamage(hits);
                    RaycastHit[] _hits = Physics.RaycastAll(transform.position, new Vector3(i, 0f, -i), distance);
                    SetDamage(_hits);
                    RaycastHit[] __hits = Physics.RaycastAll(transform.position, new Vector3(i, 0f, i), distance);
                    SetDamage(__hits);
                }
            }
        }

        /// <summary>
        /// Activates every direct child of go and enables the renderer of children tagged Contener;
        /// grandchildren are untouched.
        /// </summary>
        public virtual void Reveal(GameObject go)
        {
            IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(go.transform);
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                Transform enfant = (Transform) current;
                enfant.gameObject.SetActive(true);
                UnityRuntimeServices.Update(enumerator, enfant);
                if (enfant.tag == "Contener")
                {
                    enfant.renderer.enabled = true;
                    UnityRuntimeServices.Update(enumerator, enfant);
                }
            }
        }

        /// <summary>
        /// Each hit takes the first matching branch, so an object that has StructureComplete is
        /// never exploded or damaged here. Structures are gathered and handled after the loop, once
        /// every other hit on this ray is done.
        /// </summary>
        public virtual void SetDamage(RaycastHit[] hits)
        {
            UnityScript.Lang.Array hitsDouble = new UnityScript.Lang.Array();
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].transform.GetComponent(typeof(StructureComplete)))
                {
                    hitsDouble.Push(hits[i].transform);
                }
                else if (hits[i].transform.GetComponent(typeof(Explosif)))
                {
                    ((Explosif)hits[i].transform.GetComponent(typeof(Explosif))).Explode();
                }
                else if (hits[i].transform.root.GetComponent(typeof(PNJ)))
                {
                    if (!((PNJ) hits[i].transform.root.GetComponent(typeof(PNJ))).immuneToBomb)
                    {
                        ((PNJ)hits[i].transform.root.GetComponent(typeof(PNJ))).TakeDamage((int) damageMinMax.y, string.Empty, poseurBombe);
                    }
                }
                else if (hits[i].transform.GetComponent(typeof(StatsPlayer)))
                {
                    ((StatsPlayer)hits[i].transform.GetComponent(typeof(StatsPlayer))).TakeDamage(damageMinMax.y / 2f, string.Empty, poseurBombe);
                }
                else if (hits[i].transform.GetComponent(typeof(SpawnCreature)))
                {
                    ((SpawnCreature)hits[i].transform.GetComponent(typeof(SpawnCreature))).Collapse();
                }
            }
            // A structure struck by several rays passes through this loop once per ray. Only
            // structures with bombe set are changed: reveal is shown, explosed is set and the
            // collider becomes a trigger, and ResetVoisins then runs when resetAfterBomb is set.
            for (int i = 0; i < hitsDouble.length; i++)
            {
                StructureComplete it;
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(hitsDouble[i], "GetComponent", new object[] { typeof(StructureComplete) }, typeof(MonoBehaviour)), "bombe")))
                {
                    continue;
                }
                object structure = UnityRuntimeServices.Invoke(hitsDouble[i], "GetComponent", new object[] { typeof(StructureComplete) }, typeof(MonoBehaviour));
                if (!(structure is StructureComplete))
                {
                    structure = RuntimeServices.Coerce(structure, typeof(StructureComplete));
                }
                it = (StructureComplete) structure;
                if (it.reveal)
                {
                    Reveal(it.reveal);
                }
                it.SetTexture(new Vector2(7f, 1f));
                it.explosed = true;
                object structureTransform = hitsDouble[i];
                object structureCollider = UnityRuntimeServices.GetProperty(structureTransform, "collider");
                bool value = true;
                RuntimeServices.SetProperty(structureCollider, "isTrigger", value);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(structureTransform, "collider", structureCollider) });
                if (it.resetAfterBomb)
                {
                    it.ResetVoisins();
                }
            }
        }

        /// <summary>
        /// Random.Range with int arguments excludes the upper bound, so Range(0, res + 1) yields 0
        /// to res, and a roll removes one life point only on 0, a 1 in (res + 1) chance. resFeu 3
        /// gives 1 in 4, and 0 always hits. Types other than Feu, Glace and Eclair roll against
        /// resPhysique.
        /// </summary>
        public virtual void TakeDamage(string type)
        {
            if (type == "Feu")
            {
                if (UnityEngine.Random.Range(0, resFeu + 1) <= 0)
                {
                    life--;
                }
                // Below −50 fire resistance, fire also removes 999 (0x3e7) more life, on top of
                // the roll.
                if (resFeu < -50f)
                {
                    life -= 0x3e7;
                }
            }
            else if (type == "Glace")
            {
                if (UnityEngine.Random.Range(0, resGlace + 1) <= 0)
                {
                    life--;
                }
            }
            else if (type == "Eclair")
            {
                if (UnityEngine.Random.Range(0, resEclair + 1) <= 0)
                {
                    life--;
                }
            }
            else if (UnityEngine.Random.Range(0, resPhysique + 1) <= 0)
            {
                life--;
            }
            // This check runs on every call, so a bomb whose life is already 0 or less explodes on
            // any hit, even when the roll spares it.
            if (life <= 0)
            {
                Explode();
            }
        }
    }
}
