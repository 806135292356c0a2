/*
 * Debug buttons that each show the same test notification with the given icon, one for each
 * UINotificationParameters layout: top, middle and bottom, each in small and big; OpenShop opens
 * the ShopUI window.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationDebug : MonoBehaviour
{
    public Sprite icon;

    public void TopSmall()
    {
        // Only the last argument differs between these methods, so each shows the same message in
        // a different layout.
        UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.TopSmall);
    }// TopSmall()

    public void TopBig()
    {
        UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.TopBig);
    }// TopBig()

    public void MiddleSmall()
    {
        UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.MiddleSmall);
    }// MiddleSmall()

    public void MiddleBig()
    {
        UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.MiddleBig);
    }// MiddleBig()

    public void BottomSmall()
    {
        UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.BottomSmall);
    }// BottomSmall()

    public void BottomBig()
    {
        UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.BottomBig);
    }// BottomBig()

    public void OpenShop()
    {
        ShopUI.Instance.Show();
    }// OpenShop()
}// class NotificationDebug
