// Stand-in for the car-controller asset (RCC_CarControllerV3, RCC_Camera): nothing is driven. The
// host's `speed` command sets speedcheck, and a camera only counts through its views.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public static float speedcheck;
}

public class RCC_Camera : MonoBehaviour
{
    const int Views = 3;
    public int cameraView;

    public void ChangeCamera1()
    {
        cameraView = (cameraView + 1) % Views;
    }
}
