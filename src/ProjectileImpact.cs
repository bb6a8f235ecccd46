/*
 * Spawns projectileFX only at the first trigger contact with an object not on layer 30, using this
 * object's position and the other object's rotation.
 */
using System;
using UnityEngine;

public class ProjectileImpact : MonoBehaviour
{
    public GameObject projectileFX;
    public bool onlyOnce;

    private GameObject effectPrefab;

    private void Start()
    {
        this.onlyOnce = false;
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider col)
    {
        if (!this.onlyOnce && col.gameObject.layer != 30)
        {
            this.onlyOnce = true;
            this.effectPrefab = UnityEngine.Object.Instantiate(this.projectileFX, base.transform.position, col.gameObject.transform.rotation) as GameObject;
        }
    }
}
