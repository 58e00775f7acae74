// Stand-in for the Fiksu SDK: analytics calls do nothing.
using UnityEngine;

public class Fiksu : MonoBehaviour
{
    public enum FiksuPurchaseEvent
    {
        EVENT1,
        EVENT2,
        EVENT3,
        EVENT4,
        EVENT5
    }

    public enum FiksuRegistrationEvent
    {
        EVENT1
    }

    public static void UploadRegistration(FiksuRegistrationEvent e)
    {
    }

    public static void UploadPurchase(FiksuPurchaseEvent e, double price, string currency)
    {
    }
}
