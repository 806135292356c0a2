using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notification: after its delay it shows an icon and a text where and as big as its parameters say,
/// for the time they give, then removes itself. Clicking it runs its callback.
/// </summary>
public class UINotification : MonoBehaviour
{
    //видимая часть уведомления: иконка и текст
    public GameObject view;
    //задержка перед показом
    public float delay;
    //параметры показа
    public UINotificationParameters parameters;
    //вызывается по клику
    public System.Action callback;

    //время с создания
    float lifeTime;

    public static void ShowNotification(Sprite icon, string text, float delay, bool localize, System.Action callback, UINotificationParameters parameters)
    {
        UINotification notification = new GameObject("UINotification").AddComponent<UINotification>();
        notification.view = new GameObject("Notification");
        notification.view.SetActive(false);
        notification.view.transform.SetParent(notification.transform);
        notification.view.transform.localPosition = parameters.position;
        notification.view.transform.localScale = Vector3.one * parameters.size;
        notification.view.AddComponent<Image>().sprite = icon;
        notification.view.AddComponent<Text>().text = localize ? XLocalization.Get(text) : text;
        notification.delay = delay;
        notification.callback = callback;
        notification.parameters = parameters;
    }// ShowNotification()

    void Update()
    {
        lifeTime = lifeTime + Time.deltaTime;
        view.SetActive(lifeTime >= delay);
        if (lifeTime >= delay + parameters.duration)
        {
            Destroy(gameObject);
        }// if
    }// Update()

    public void OnClick()
    {
        if (callback != null)
        {
            callback();
        }// if
    }// OnClick()
}// class UINotification : MonoBehaviour
