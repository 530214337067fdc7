/*
 * Draws a growing, scrolling path as a RawImage stretched from src toward dst. SetPath places and
 * rotates the image, then a repeating timer lengthens it by a fixed number of texture units per
 * tick up to the full distance while shifting the texture's u offset so the pattern moves.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("March Path")]
[RequireComponent(typeof(RawImage))]
[DisallowMultipleComponent]
public class MarchPath : MonoBehaviour
{
	/// <summary>
	/// Left-middle pivot makes the image start at src and grow along its rotated x axis.
	/// </summary>
	private static Vector2 PATH_PIVOT = new Vector2(0, 0.5f);

	private int unitWidth;
	private int curUnitNumber;
    private int totalUnitNumber;
    private float pathDistance;
	private float uvXIncrement;
	private int  unitIncrement;

	private RawImage rawImage;
	private RectTransform rawRectTransform;

	
	public void SetPath(Vector3 src, Vector3 dst, int unitWidth, float interval, float uvXIncrement, bool ignorePhase1=false)
	{
		this.unitWidth		= unitWidth;
		this.uvXIncrement	= uvXIncrement;
        rawImage = gameObject.GetComponent<RawImage>();
		rawRectTransform	= gameObject.GetComponent<RectTransform>();
		rawRectTransform.pivot = PATH_PIVOT;

        rawImage.transform.localPosition = src;
        float angle = Mathf.Atan2(dst.y - src.y, dst.x-src.x)*Mathf.Rad2Deg;
        rawImage.transform.localEulerAngles = new Vector3(0.0f, 0.0f, angle);

        pathDistance = Vector3.Distance(src, dst);
		totalUnitNumber = Mathf.RoundToInt(pathDistance/unitWidth);
        // Growth per tick: distance 1000 at unitWidth 50 is 20 units, and with interval 0.1 that
        // is ceil(20 * 0.1 * 1.5) = 3 per tick.
        unitIncrement = Mathf.CeilToInt(totalUnitNumber * interval * 1.5f);
        curUnitNumber = ignorePhase1 ? totalUnitNumber : 1;
        UpdatePathByUnitNumber();
        CancelInvoke();
		InvokeRepeating("UpdatePath", 0, interval);
	}

	void UpdatePathByUnitNumber()
	{
        // uv width equals the unit count so one texture tile spans one unit; the rect width is
        // capped at the real distance because the rounded unit count can overshoot.
        rawImage.uvRect = new Rect(rawImage.uvRect.x, rawImage.uvRect.y, curUnitNumber, rawImage.uvRect.height);
        float width = Mathf.Min(pathDistance, unitWidth * curUnitNumber);
		rawRectTransform.sizeDelta = new Vector2(width, rawRectTransform.sizeDelta.y);
	}

	void UpdatePath()
	{
        if (curUnitNumber < totalUnitNumber)
        {
            curUnitNumber += this.unitIncrement;
            if (curUnitNumber > totalUnitNumber)
            {
                curUnitNumber = totalUnitNumber;
            }

            UpdatePathByUnitNumber();
        }

        float x = rawImage.uvRect.x - uvXIncrement;
		// Wraps the offset back into the tile: 0.05 minus 0.1 becomes 0.95.
		if(x < 0) x+=1;
        rawImage.uvRect = new Rect(x, rawImage.uvRect.y, curUnitNumber, rawImage.uvRect.height);
	}
}
