/*
 * Stores a hidden flag that GetHidden reports. Update does nothing, and the two transforms are
 * only held.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuAdsManager : MonoBehaviour
{
    public Transform selectionMenuObj;

    public Transform hidePos;

    public bool hidden;

    public virtual void Update()
    {
    }

    public virtual bool GetHidden()
    {
        return hidden;
    }
}
