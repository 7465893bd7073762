/*
 * Drives the player bird: each frame it moves right at the current speed and, once the game has
 * started, pushes it vertically and tilts the sprite depending on whether upward force is held, a
 * dash is active or the bird is dead. gameControl sets isForceAdded, isRocket and isGameStarted
 * from touches and calls the speed and form methods, while the camera script reads getBirdSpeed
 * and playerX. The birdState object holds the current form (Normal, Invisible, Big, Small), which
 * picks the forces, speed, scale and animations, and backToNormal undoes each form.
 */
using UnityEngine;

public class birdAction : MonoBehaviour {

	public float normalSpeed;
	public float fastSpeed;
	public float slowSpeed;
	public tk2dAnimatedSprite animatedBird;
	private float currentSpeed;
	public bool isForceAdded;
	public bool isRocket;
	private Rigidbody birdBody;
	private bool isBirdDead;
	private float deadWaitTime;

	private gameSoundEffect soundEffect;
	private AudioControl audioCol;
	private increaseDecreaseEnergy changeEnergy;

	public yumaoControl yumao;

	public float upRotation;
	public float downRotation;
	public float currentRotation;
	public float rotateSpeed;
	public Transform birdPivot;

	public bool isGameStarted;

	public birdState bs;
	public Transform birdAllVolume;
	// Use this for initialization
	void Start () {
		isForceAdded = false;
		isRocket = false;
		// Gravity stays off and currentSpeed stays 0 until birdStartFly, so the bird hangs still
		// before the first touch.
		birdBody = rigidbody;
		isBirdDead = false;
		deadWaitTime = 0;
		soundEffect = GameObject.FindGameObjectWithTag("SoundControl").GetComponent("gameSoundEffect") as gameSoundEffect;
		audioCol=GameObject.FindGameObjectWithTag("MainCamera").GetComponent("AudioControl") as AudioControl;
		changeEnergy = GameObject.FindGameObjectWithTag("energyControl").GetComponent("energyControl") as increaseDecreaseEnergy;
		setAffectByGravity(false);
		currentRotation = 0;
		bs = new birdState();
	}
	
	// Update is called once per frame
	void Update () {
		float moveDistance = currentSpeed * Time.deltaTime;
		transform.Translate(moveDistance,0,0);
		// Horizontal movement runs every frame, but the forces and tilt only start after
		// gameControl sets isGameStarted.
		if(isGameStarted)
			birdReactionToState();
	}

	private void birdDeadFallAction()
	{
		// After death the body sleeps without gravity; once more than 0.5 seconds have built up
		// here, gravity is switched back on and the bird falls.
		if(deadWaitTime>0.5f&&birdBody.useGravity==false)
		{
			birdBody.useGravity = true;
		}
		else{
			deadWaitTime+=Time.deltaTime;
	}
	}

	public void setAffectByGravity(bool isUse)
	{
		birdBody.useGravity = isUse;
	}

	private void birdReactionToState()
	{
		if(isBirdDead)
		{
			birdDeadFallAction();
		}
		// Holding force pushes up by 5 when Big, 8 when Small and 6.5 otherwise. During a dash
		// neither branch runs, because gravity is off then.
		if(isForceAdded&&isRocket==false&&isBirdDead==false)
		{
			rotateUp();
			if(bs.bs==birdState.State.Big)
				birdBody.AddForce(0,5,0);
			else if(bs.bs==birdState.State.Small)
				birdBody.AddForce(0,8,0);
			else			
				birdBody.AddForce(0,6.5f,0);


		}
		if(isForceAdded==false&&isRocket==false&&isBirdDead==false)
		{
			rotateDown();
			// With no force held, Big gets an upward 2.5 that partly offsets gravity, Small gets
			// an extra downward 0.5, and Normal or Invisible fall under gravity alone.
			if(bs.bs==birdState.State.Big)
				birdBody.AddForce(0,2.5f,0);
			if(bs.bs==birdState.State.Small)
				birdBody.AddForce(0,-0.5f,0);
		}
	}

	public bool detectBirdDead()
	{
		return isBirdDead;
	}

	public void stopYVelocity()
	{
		// Big and Small lose all vertical speed. Other forms keep 30% of it, so a fall of -10
		// becomes -3. The z velocity is always zeroed.
		if(bs.bs==birdState.State.Big||bs.bs==birdState.State.Small)
			birdBody.velocity = new Vector3(birdBody.velocity.x,0,0);
		
		else
			birdBody.velocity = new Vector3(birdBody.velocity.x,birdBody.velocity.y*0.3f,0);
	}

	/// <summary>
	/// Starts the dash: fast speed, no hold force, vertical velocity cleared and the sprite turned
	/// back to level about the pivot.
	/// </summary>
	public void changeRocketSpeed()
	{
		if(bs.bs==birdState.State.Normal)
			animatedBird.Play("angryFly");
		if(bs.bs==birdState.State.Big)
			animatedBird.Play("fatAngryFly");
		currentSpeed = fastSpeed;
		isForceAdded = false;
		birdBody.velocity=new Vector3(birdBody.velocity.x,0,0);
		animatedBird.transform.RotateAround(birdPivot.position,Vector3.forward,-currentRotation);
		currentRotation = 0;
		Quaternion r = animatedBird.transform.rotation;
		r.z = 0;
		animatedBird.transform.rotation = r;
		soundEffect.playBirdSingSound();
	}

	public void changeNormalSpeed()
	{
		if(bs.bs==birdState.State.Normal)
		animatedBird.Play("fly");
		if(bs.bs==birdState.State.Big)
		animatedBird.Play("fatFly");
		currentSpeed = normalSpeed;
		
	}

	public void setBirdDead(int direction)
	{
		// Only the first call acts, so repeated hits don't replay the sound or animation.
		if(isBirdDead==false)
		{
			soundEffect.playBirdDeadSound();
			audioCol.setGameEnd(false);
			isBirdDead = true;	
			currentSpeed = 0;
			birdBody.useGravity = false;
			birdBody.Sleep();
			yumao.showBig();
		// Direction codes 1 to 5 choose the death animation. Any other value keeps the current
		// animation.
		switch(direction)
		{
		case 1:
			animatedBird.Play("dyinHead");
			break;//up die
		case 2:
			animatedBird.Play("dyInButt");
			break;//dow die
		case 3:
			animatedBird.Play("dyInFonrt");
			break;//left die
		case 4:
			animatedBird.Play("dyInButt");
			break;//right die
		case 5:
			animatedBird.Play("killed");
			break;//stone die
		}
		}
	}

	
	public void birdStartFly()
	{
		setAffectByGravity(true);
		currentSpeed = normalSpeed;
		animatedBird.Play("fly");
	}

	public float getBirdSpeed()
	{
		// During a dash the camera keeps moving at normalSpeed, so the bird pulls ahead.
		// gameControl later puts the camera into chase mode to close the gap.
		if(isRocket==false)
			return currentSpeed;
		else
			return normalSpeed;
	}

	public void eatCherry()
	{
		soundEffect.playEatCherrySound();
		changeEnergy.cherryIncreasePower(10);
	}

	public float playerX()
	{
		return this.transform.position.x;
	}

	public void rotateUp()
	{
		// The tilt grows by rotateSpeed*1.2 degrees per second about the pivot. Once it reaches
		// upRotation, only the stored angle is clamped and the sprite is not turned further.
		if(currentRotation<upRotation)
		{
			currentRotation += rotateSpeed*Time.deltaTime*1.2f;
			this.animatedBird.transform.RotateAround(birdPivot.position,Vector3.forward,rotateSpeed*Time.deltaTime*1.2f);
		}
		else
		{
			currentRotation = upRotation;
		}
	}

	public void rotateDown()
	{
		if(currentRotation>downRotation)
		{
			currentRotation -= rotateSpeed*Time.deltaTime*1.2f;
			this.animatedBird.transform.RotateAround(birdPivot.position,Vector3.forward,-rotateSpeed*Time.deltaTime*1.2f);
		}
		else
		{
			currentRotation = downRotation;
		}
	}

	public void becomeInvisible()
	{
		bs.bs = birdState.State.Invisible;
		Vector4 c = animatedBird.color;
		// Half alpha marks the Invisible form. isVisible reports false only in this form.
		c.w = 0.5f;
		animatedBird.color = c;

	}

	//type is ask for kind of state
	public void backToNormal(int type)
	{
		// The form always returns to Normal. The type selects what to undo: 1 restores full alpha,
		// 2 regrows the 0.04 scale that becomeSmall removed, 3 restores the animation and speed
		// changed by becomeBig, using the dash speed if a dash is active.
		bs.bs = birdState.State.Normal;
		switch(type)
		{
		case 1:
			Vector4 c = animatedBird.color;
			c.w = 1f;
			animatedBird.color = c;
			break;
		case 2:
			birdAllVolume.localScale+=new Vector3(0.04f,0.04f,0);
			break;
		case 3:
			if(isRocket==false)
			{
				animatedBird.Play("fly");
				currentSpeed = normalSpeed;
			}//flay
			
			else{
				animatedBird.Play("angryFly");
				currentSpeed = fastSpeed;
			}//run fast
			break;
		}

	}

	public void becomeSmall()
	{
		bs.bs = birdState.State.Small;
		// Each call shrinks the whole bird by 0.04 on x and y. backToNormal(2) adds the same
		// amount back.
		birdAllVolume.localScale-=new Vector3(0.04f,0.04f,0);
	}

	public void becomeBig()
	{
		bs.bs = birdState.State.Big;
		animatedBird.Play("fatFly");
		// The bird stays at slowSpeed until backToNormal(3) or a dash changes the speed.
		currentSpeed = slowSpeed;
	}

	public bool isVisible()
	{
		if(bs.bs==birdState.State.Invisible)
			return false;
		else
			return true;
	}
}

public class birdState
{
	/// <summary>
	/// Normal is the starting form, set by the constructor.
	/// </summary>
	public enum State{Normal,Invisible,Big,Small}
	public State bs;

	public birdState()
	{
		bs = State.Normal;
	}
}
