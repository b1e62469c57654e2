/*
 * Stubs out in-app purchasing: setup and purchase calls do nothing, and both status queries always
 * return false.
 */
using UnityEngine;

[System.Serializable]
public class InappF : MonoBehaviour
{
    public static void InitInApp()
    {
    }

    public static bool canMakePayments()
    {
        return false;
    }

    public static bool GetPurchaseStatus()
    {
        return false;
    }

    public static void SetPurchaseStatus(int lValue)
    {
    }

    public static void purchaseProduct(string lid, int lQty)
    {
    }
}
