using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    private static GameObject self;
    private static Vector3 clickMousePosition;
    private static Vector3 clickCameraPosition;

    private void Start()
    {
        self = gameObject;
    }

    public static void Clicked()
    {
        clickMousePosition = Input.mousePosition;
        clickCameraPosition = self.transform.position;
    }

    /// <summary>
    /// The camera moves against the mouse, so the map follows the pointer.
    /// </summary>
    public static void Dragged()
    {
        self.transform.position = clickCameraPosition - (Input.mousePosition - clickMousePosition);
    }
}
