// Plain stand-in for the car-physics asset (RCC_*): a car with no physics. Its speed is set from
// outside (the example's "drive"), and the customization calls store their values on the car.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool engineRunning = true;
    public float frontCamber;
    public float rearCamber;
    public float frontSuspensionDistances;
    public float rearSuspensionDistances;

    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
        print(engineRunning ? "Car: engine started" : "Car: engine stopped");
    }
}

public static class RCC_Customization
{
    public static void SetFrontCambers(RCC_CarControllerV3 car, float camberAngle) => car.frontCamber = camberAngle;

    public static void SetRearCambers(RCC_CarControllerV3 car, float camberAngle) => car.rearCamber = camberAngle;

    public static void SetFrontSuspensionsDistances(RCC_CarControllerV3 car, float distance) => car.frontSuspensionDistances = distance;

    public static void SetRearSuspensionsDistances(RCC_CarControllerV3 car, float distance) => car.rearSuspensionDistances = distance;
}
