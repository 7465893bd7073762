using UnityEngine;

public class effectControl : MonoBehaviour {


	/// <summary>
	/// The timer runs on Time.time, so effects also stop while timeScale is 0, because that time
	/// does not advance either.
	/// </summary>
	private ParticleEmitter[] effectParticles;
	public float emitTime;
	private float lastSpceTime;
	private bool isEmit;


	// Use this for initialization
	void Awake () {
	effectParticles = this.gameObject.GetComponentsInChildren<ParticleEmitter>();
		switchParticle(false);
		isEmit = false;
	}

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
		if(isEmit==true)
		{
			if(Time.time-lastSpceTime>emitTime)
			{
				isEmit = false;
				switchParticle(false);
			}
		}
	}

	//control all kind of particle
	public void switchParticle(bool switchOff)
	{
		for(int i=0;i<effectParticles.Length;i++)
			{
				effectParticles[i].emit = switchOff;
			}

	}

	//show particle on a position
	public void showParticleUp(Transform target)
	{
		isEmit = true;
		lastSpceTime = Time.time;
		this.transform.position = target.position;
		switchParticle(true);

	}
	
	
		//show particle on its orginal postion
	public void showParticleAtItsOriginalPosition()
	{
		isEmit = true;
		lastSpceTime = Time.time;
		switchParticle(true);
	}
	
}
