using UnityEngine;

/// <summary>
/// The shop window. Nothing is sold through it, since no code asks for a purchase.
/// </summary>
public class ShopUI : MonoBehaviour
{
    public static ShopUI Instance;

    //окно магазина
    public GameObject window;

    //канвас окна
    Canvas canvas;

    void Awake()
    {
        Instance = this;
        canvas = GetComponent<Canvas>();
    }// Awake()

    public void Show()
    {
        window.SetActive(true);
        UIManager.SetToFront(canvas);
    }// Show()

    public void Close()
    {
        window.SetActive(false);
        UIManager.Remove(canvas);
    }// Close()
}// class ShopUI : MonoBehaviour
