using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Ramps input from 0 to 1 while held, taking 0.2 s at sensitivity 5, and ramps it back down on
/// release.
/// </summary>
public class UIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

	public float input;
	private bool pressing;
	public float sensitivity = 5f;

	public void OnPointerDown(PointerEventData eventData)
	{
		pressing = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		pressing = false;
	}

	void Update()
	{
		if (pressing) {
			input += Time.deltaTime * sensitivity;
		} else {
			if (input > 0) {
				input -= Time.deltaTime * sensitivity;
			}
		}
		// Clamps input to 0 to 1, which also removes any step below 0 from the decay.
		if (input < 0) {
			input = 0;
		}
		if (input > 1) {
			input = 1;
		}
	}
}
