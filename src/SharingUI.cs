using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sharing window with a Facebook button and a Twitter button, each sharing the texts that Show
/// was given and then calling its callback.
/// </summary>
public class SharingUI : MonoBehaviour
{
    public static SharingUI Instance;

    //окно шаринга
    public GameObject window;
    //текст для фейсбука
    public Text facebookText;
    //текст для твиттера
    public Text twitterText;

    //канвас окна
    Canvas canvas;

    //что публикуем в фейсбуке
    string facebookTitle;
    string facebookDescription;
    string facebookLink;
    //колбэки публикации
    FacebookDelegate<IShareResult> facebookCallback;
    System.Action<bool> twitterCallback;

    void Awake()
    {
        Instance = this;
        canvas = GetComponent<Canvas>();
    }// Awake()

    public void Show(string facebookTitle, string facebookDescription, string facebookLink, string tweet, FacebookDelegate<IShareResult> facebookCallback, System.Action<bool> twitterCallback)
    {
        this.facebookTitle = facebookTitle;
        this.facebookDescription = facebookDescription;
        this.facebookLink = facebookLink;
        this.facebookCallback = facebookCallback;
        this.twitterCallback = twitterCallback;
        facebookText.text = facebookTitle;
        twitterText.text = tweet;
        window.SetActive(true);
        UIManager.SetToFront(canvas);
    }// Show()

    public void Facebook()
    {
        FB.ShareLink(string.IsNullOrEmpty(facebookLink) ? null : new System.Uri(facebookLink), facebookTitle, facebookDescription, null, facebookCallback);
    }// Facebook()

    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(twitterText.text));
        twitterCallback(true);
    }// Twitter()

    public void Close()
    {
        window.SetActive(false);
        UIManager.Remove(canvas);
    }// Close()
}// class SharingUI : MonoBehaviour
