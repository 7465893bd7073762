using UnityEngine;

/// <summary>
/// Swaps this GUI texture to the next entry of switchTexture every swtichTime seconds, so the image
/// blinks or animates.
/// </summary>
public class energySwitch : MonoBehaviour {

	public Texture2D[] switchTexture;
	private GUITexture energyShow;
	public float swtichTime;
	public float accumulatedTime;

	public int currentTexture;
	// Use this for initialization
	void Awake () {
		energyShow = GetComponent("GUITexture") as GUITexture;
	}

	void Start()
	{
		currentTexture = 0;
		setTexure();
		accumulatedTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		accumulatedTime+=Time.deltaTime;
		if(accumulatedTime>swtichTime)
		{
			setTexure();
			accumulatedTime = 0;
		}
	}
	
	private void setTexure()
	{
		energyShow.texture = switchTexture[currentTexture];
		
		
		currentTexture++;
		// The index wraps as 0, 1, 2, so only the first three textures are used. Start shows index
		// 0 and leaves the index at 1.
		currentTexture=currentTexture%3;

		}
}
