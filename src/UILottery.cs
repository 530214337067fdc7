/*
 * Runs a lottery spin. A click starts a 10-second TweenValue toward a random count, and its
 * updates move selectObj around the eight slots in imgs. At the same time, a TweenRotation on
 * imgRotateObj spins to the matching angle. isNext blocks new spins until the value tween
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using garnoNor.UI;
using UnityEngine.Events;

public class UILottery : MonoBehaviour
{
	public Button button;

	public Transform selectObj;

	public Transform[] imgs;

	int tmp_index;
	int start_Val;
    TweenValue comp;
    TweenRotation comp2;
    Transform rotationObj;
    bool isNext = true;
	void Awake()
	{
        rotationObj = this.gameObject.transform.FindChild("imgRotateObj");
        comp = GetComponent<TweenValue>();
		button.onClick.AddListener(OnLottery);
        comp.updateAction = Temp;
        comp2 = rotationObj.GetComponent<TweenRotation>();
	}
    public void OnLottery()
	{
        if (isNext) {
            comp.from = start_Val;
            // Range with int arguments excludes the maximum, so the count is 50..199.
            comp.to = UnityEngine.Random.Range(50, 200);
            comp.duration = 10f;
            comp.method = Tweener.Method.EaseInOut;
            comp.onFinished.RemoveListener(Demo);
            comp.onFinished.AddListener(Demo);
            comp.tweenFactor = 0f;
            comp.Play(true);

            // Each slot is 45°. With a count of 100, the final slot is 100 % 8 = 4 and the angle
            // is -4500 minus a jitter of -15..24, giving -4524..-4485, which lands on slot 4.
            float to2 = (int)comp.to * -45 - UnityEngine.Random.Range(-15, 25);
            comp2.from = new Vector3(0, 0, start_Val * -45 - UnityEngine.Random.Range(0, 35));
            comp2.to = new Vector3(0, 0, to2);
            comp2.duration = 10.6f;
            comp2.method = Tweener.Method.EaseInOut;
            comp2.tweenFactor = 0f;
            comp2.Play(true);
            isNext = false;
        }
	}
    void Demo()
    {
        isNext = true;
    }
    public void Temp(float val)
    {
        // Truncates and then wraps to 0..7, so 123.7 gives 3; imgs needs at least eight entries.
        tmp_index = ((int)val) % 8;
        start_Val = tmp_index;
        OnSelectObj();
    } 
	void OnSelectObj()
	{
		selectObj.transform.SetParent(imgs [tmp_index],true);
		selectObj.transform.localEulerAngles = new Vector3 (0,0,-45*tmp_index);
		selectObj.transform.localPosition = new Vector3 (0,0,2);
	}
}
