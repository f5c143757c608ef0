/*
 * Activates every object in the list on Awake, then destroys the GameObject this component sits
 * on.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enabler : MonoBehaviour
{
    public List<GameObject> gameObjectsToEnable = new List<GameObject>();

    private void Awake()
    {
        foreach (GameObject obj in gameObjectsToEnable)
        {
            obj.SetActive(true);
        }
        Destroy(gameObject);
    }
}
