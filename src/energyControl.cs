/*
 * Tracks energy between 0 and fullEnergy, raised by increasePower and cherries and lowered by
 * decreasePower, and shows it by resizing a GUI texture's pixel inset and lighting a second
 * texture while full.
 */
using UnityEngine;

public class energyControl : increaseDecreaseEnergy {

	
	public GUITexture enFullLight;
	public GUITexture enIndicator;
	public float fullEnergy;
	private Rect enRect;
	private float currentEnergy;
	public float consumerPerSeconds;
	private float originEnergyRectWidth;
	private float orighinEnergyRectX;

	// Use this for initialization
	void Start () {
		enFullLight.enabled = false;
		originEnergyRectWidth = enIndicator.pixelInset.width;
		orighinEnergyRectX = enIndicator.pixelInset.x;
		currentEnergy = 0;
		adjustEngergyBar();
	}
	
	// Update is called once per frame
	void Update () {
		switchPower();
	}

//control the light at the bottle of the energy bar
	private void switchPower()
	{
		if(isEnergyFull()&&enFullLight.enabled==false)
		{
			enFullLight.enabled = true;
		}
		if(isEnergyFull()==false&&enFullLight.enabled==true)
		{
			enFullLight.enabled = false;
		}
	}

	public void increasePower(float increaseNum)
	{
		currentEnergy+=increaseNum;
		// Values above the maximum are clamped, so extra cherries at full energy are lost.
		if(currentEnergy>fullEnergy)
			currentEnergy = fullEnergy;
		adjustEngergyBar();
	}

	public override void decreasePower(float decreaseNum)
	{
		currentEnergy-=decreaseNum;
		if(currentEnergy<0)
		{
			currentEnergy=0;
			
		}
		adjustEngergyBar();
	}


	private void adjustEngergyBar()
	{
		enRect = enIndicator.pixelInset;
		// The indicator covers the empty part and shrinks from the left as energy rises. With a
		// 200-pixel width, fullEnergy 100 and currentEnergy 25: v = 150, x moves right by 50 and
		// width becomes 150. At full energy the width is 0.
		float v = originEnergyRectWidth*(fullEnergy-currentEnergy)/fullEnergy;
		enRect.x=orighinEnergyRectX+(originEnergyRectWidth-v);
		enRect.width=v;
		enIndicator.pixelInset=enRect;

	}

	public bool isEnergyFull()
	{
		if(currentEnergy>=fullEnergy)
			return true;
		else
			return false;
	}

	public override bool isEnergyOff()
	{
		// Energy counts as empty at 0 or below, and decreasePower clamps to 0.
		if(currentEnergy>0)
			return false;
		else return true;
	}

	public override void cherryIncreasePower(float power)
	{
		increasePower(power);
	}


}
