using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI references for one racer's name, health and avatar.
/// </summary>
public class RacerInfoUI : MonoBehaviour {
    public Text name;
    public Slider health;
    public Image avatarImage;
}
