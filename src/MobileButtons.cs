using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class MobileButtons : MonoBehaviour
{
    public UIController gasButton;
    public UIController brakeButton;
    public UIController leftButton;
    public UIController rightButton;
    public CarUserControl userControl;

    /// <summary>
    /// Opposing buttons cancel each other, for example gas 1 and brake 1 give 0.
    /// </summary>
    void Update()
    {
        userControl.v = gasButton.input - brakeButton.input;
        userControl.h = rightButton.input - leftButton.input;
    }
}
