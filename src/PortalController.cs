/*
 * Loads the portal prefab from Resources once and spawns copies at requested x and y positions,
 * with z at 0.
 */
using UnityEngine;

public static class PortalController
{
    public static GameObject portalPrefab = Resources.Load("Common/Portal/Portal") as GameObject;

    public static GameObject Create(float x, float y)
    {
        return GameObject.Instantiate(portalPrefab, new Vector3(x, y), new Quaternion());
    }
}
