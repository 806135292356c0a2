using UnityEngine;

/// <summary>
/// Where a notification shows, how big and for how long. The six presets differ in place and size.
/// </summary>
public class UINotificationParameters
{
    //место на экране
    public Vector3 position;
    //размер
    public float size;
    //время показа в секундах
    public float duration;

    public static readonly UINotificationParameters TopSmall = new UINotificationParameters(new Vector3(0, 400, 0), 1, 3);
    public static readonly UINotificationParameters TopBig = new UINotificationParameters(new Vector3(0, 400, 0), 2, 3);
    public static readonly UINotificationParameters MiddleSmall = new UINotificationParameters(new Vector3(0, 0, 0), 1, 3);
    public static readonly UINotificationParameters MiddleBig = new UINotificationParameters(new Vector3(0, 0, 0), 2, 3);
    public static readonly UINotificationParameters BottomSmall = new UINotificationParameters(new Vector3(0, -400, 0), 1, 3);
    public static readonly UINotificationParameters BottomBig = new UINotificationParameters(new Vector3(0, -400, 0), 2, 3);

    public UINotificationParameters(Vector3 position, float size, float duration)
    {
        this.position = position;
        this.size = size;
        this.duration = duration;
    }// UINotificationParameters()
}// class UINotificationParameters
