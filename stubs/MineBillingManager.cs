// Stand-in for the store's billing service (not a store): it answers unpaid, so nothing is ever
// restored and no item is marked owned.
using UnityEngine;

public static class MineBillingManager
{
    public static void init()
    {
        Debug.Log("Billing: connected to the store stand-in");
    }

    public static void CheckPurchasedItems()
    {
        Debug.Log("Billing: restoring purchases, none owned");
    }
}
